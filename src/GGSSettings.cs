/*
 * Holds the app's store, ad and analytics ids in one ScriptableObject asset. Static getters read
 * them and instance setters write them. All reads and writes go through the lazily created
 * Instance, so a setter called on any GGSSettings object changes the shared instance, not
 * necessarily the one it was called on. Each string field defaults to its own field name, and a
 * fallback instance or an asset without saved values returns those names until a setter replaces
 * them.
 */
using UnityEngine;

public class GGSSettings : ScriptableObject
{

    /// <summary>
    /// Name passed to Resources.Load, so the asset has to sit in a Resources folder under exactly
    /// this name to be found.
    /// </summary>
    private const string cbSettingsAssetName = "GGS Ids";
    private const string cbSettingsPath = "GGS/Resources";
    private const string cbSettingsAssetExtension = ".asset";

    /// <summary>
    /// Cached singleton, filled on the first access to Instance and reused by every later getter
    /// and setter.
    /// </summary>
    private static GGSSettings instance;

    [SerializeField]
    public Brand APPLICATION_UPLOAD_BRAND_ANDROID;
    public Brand APPLICATION_UPLOAD_BRAND_IOS;

	//Common values id
	[SerializeField]
	public string ANDROID_PACKAGE="ANDROID_PACKAGE";
	[SerializeField]
	public string NAME="NAME";
	[SerializeField]
	public string BUNDLE_VERSION="BUNDLE_VERSION";
	
	//Android ids
    [SerializeField]
    public string FLURRY_API_ANDROID="FLURRY_API_ANDROID"; //flurry analytic manager
    [SerializeField]
    public string UNITY_ADS_ANDROID="UNITY_ADS_ANDROID";
    [SerializeField]
    public string UNITY_PROJECT_ID_ANDROID="UNITY_PROJECT_ID_ANDROID";
    [SerializeField]
    public string AD_UNIT_ID_ANDROID="AD_UNIT_ID_ANDROID";
    [SerializeField]
    public string AD_UNIT_ID_INTERSTETIAL_ANDROID="AD_UNIT_ID_INTERSTETIAL_ANDROID";
     [SerializeField]
    public string IOS_APP_ID="IOS_APP_ID";
        //apple app store id
        
    [SerializeField]
    public string FLURRY_API_IOS="FLURRY_API_IOS"; //flurry analytic manager
    [SerializeField]
    public string UNITY_ADS_IOS="UNITY_ADS_IOS"; 
     [SerializeField]
    public string AD_UNIT_ID_IOS="AD_UNIT_ID_IOS";
    [SerializeField]
    public string AD_UNIT_ID_INTERSTETIAL_IOS="AD_UNIT_ID_INTERSTETIAL_IOS";
     [SerializeField]
    public string UNITY_PROJECT_ID_IOS="UNITY_PROJECT_ID_IOS";
	
	//google analytics
	[SerializeField]
    public string GOOGLE_ANALYTICS_TRACKER_ID_IOS="GOOGLE_ANALYTICS_TRACKER_ID_IOS";
	[SerializeField]
    public string GOOGLE_ANALYTICS_TRACKER_ID_ANDROID="GOOGLE_ANALYTICS_TRACKER_ID_ANDROID";
	
	// WINDOWS PHONE 8
	[SerializeField]
	public string RATE_US_WP8_URL="RATE_US_WP8_URL";
   


    /// <summary>
    /// Returns the cached object, loading it from Resources on first use. If nothing loads under
    /// that name, a fresh in-memory instance with default field values is created and cached, so
    /// the load is not retried on later calls.
    /// </summary>
    private static GGSSettings Instance
    {
        get
        {
            if (instance == null)
            {
                // The as cast yields null when the loaded object is not a GGSSettings, which also
                // leads to the in-memory fallback.
                instance = Resources.Load(cbSettingsAssetName) as GGSSettings;
                if (instance == null)
                {
                    instance = ScriptableObject.CreateInstance<GGSSettings>();

                }
            }
            return instance;
        }

    }
    /// <summary>
    /// Each setter writes one field of the shared instance and then calls DirtyEditor. Each getter
    /// is static and reads the same instance, so callers need no reference to the asset.
    /// </summary>
    public void SetAPPLICATION_UPLOAD_BRAND_ANDROID(Brand br){Instance.APPLICATION_UPLOAD_BRAND_ANDROID=br; DirtyEditor();}
    public static Brand  getAPPLICATION_UPLOAD_BRAND_ANDROID(){return Instance.APPLICATION_UPLOAD_BRAND_ANDROID;}
    public void SetAPPLICATION_UPLOAD_BRAND_IOS(Brand br){Instance.APPLICATION_UPLOAD_BRAND_IOS=br; DirtyEditor();}
    public static Brand getAPPLICATION_UPLOAD_BRAND_IOS(){return Instance.APPLICATION_UPLOAD_BRAND_IOS;}
	public void SetANDROID_PACKAGE(string id){Instance.ANDROID_PACKAGE=id; DirtyEditor();}
    public static string getANDROID_PACKAGE(){return Instance.ANDROID_PACKAGE;}
	public void SetNAME(string id){Instance.NAME=id; DirtyEditor();}
    public static string getNAME(){return Instance.NAME;}
	public void SetBUNDLE_VERSION(string id){Instance.BUNDLE_VERSION=id; DirtyEditor();}
    public static string getBUNDLE_VERSION(){return Instance.BUNDLE_VERSION;}
    public void SetFLURRY_API_ANDROID(string id){Instance.FLURRY_API_ANDROID=id; DirtyEditor();}
    public static string getFLURRY_API_ANDROID(){return Instance.FLURRY_API_ANDROID;}
    public void SetUNITY_ADS_ANDROID(string id){Instance.UNITY_ADS_ANDROID=id; DirtyEditor();}
    /// <summary>
    /// The getters for UNITY_ADS_ANDROID and both Unity project ids sit further down; each getter
    /// and setter pair still reads and writes the same field.
    /// </summary>
    public void SetUNITY_PROJECT_ID_ANDROID(string id){Instance.UNITY_PROJECT_ID_ANDROID=id; DirtyEditor();}
    public void SetUNITY_PROJECT_ID_IOS(string id){Instance.UNITY_PROJECT_ID_IOS=id; DirtyEditor();}
    public static string getUNITY_PROJECT_ID_ANDROID(){return Instance.UNITY_PROJECT_ID_ANDROID;}
	public void SetGOOGLE_ANALYTICS_TRACKER_ID_IOS(string id){Instance.GOOGLE_ANALYTICS_TRACKER_ID_IOS=id; DirtyEditor();}
    public static string getGOOGLE_ANALYTICS_TRACKER_ID_IOS(){return Instance.GOOGLE_ANALYTICS_TRACKER_ID_IOS;}
	public void SetGOOGLE_ANALYTICS_TRACKER_ID_ANDROID(string id){Instance.GOOGLE_ANALYTICS_TRACKER_ID_ANDROID=id; DirtyEditor();}
    public static string getGOOGLE_ANALYTICS_TRACKER_ID_ANDROID(){return Instance.GOOGLE_ANALYTICS_TRACKER_ID_ANDROID;}
    public static string getUNITY_PROJECT_ID_IOS(){return Instance.UNITY_PROJECT_ID_IOS;}
    public static string getUNITY_ADS_ANDROID(){return Instance.UNITY_ADS_ANDROID;}
    public void SetAD_UNIT_ID_ANDROID(string id){Instance.AD_UNIT_ID_ANDROID=id; DirtyEditor();}
    public static string getAD_UNIT_ID_ANDROID(){return Instance.AD_UNIT_ID_ANDROID;}
    public void SetAD_UNIT_ID_INTERSTETIAL_ANDROID(string id){Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID=id; DirtyEditor();}
    public static string getAD_UNIT_ID_INTERSTETIAL_ANDROID(){return Instance.AD_UNIT_ID_INTERSTETIAL_ANDROID;}
    public void SetIOS_APP_ID(string id){Instance.IOS_APP_ID=id; DirtyEditor();}
    public static string getIOS_APP_ID(){return Instance.IOS_APP_ID;}
    public void SetFLURRY_API_IOS(string id){Instance.FLURRY_API_IOS=id; DirtyEditor();}
    public static string getFLURRY_API_IOS(){return Instance.FLURRY_API_IOS;}
    public void SetUNITY_ADS_IOS(string id){Instance.UNITY_ADS_IOS=id; DirtyEditor();}
    public static string getUNITY_ADS_IOS(){return Instance.UNITY_ADS_IOS;}
    public void SetAD_UNIT_ID_IOS(string id){Instance.AD_UNIT_ID_IOS=id; DirtyEditor();}
    public static string getAD_UNIT_ID_IOS(){return Instance.AD_UNIT_ID_IOS;}
    public void SetAD_UNIT_ID_INTERSTETIAL_IOS(string id){Instance.AD_UNIT_ID_INTERSTETIAL_IOS=id; DirtyEditor();}
    public static string getAD_UNIT_ID_INTERSTETIAL_IOS(){return Instance.AD_UNIT_ID_INTERSTETIAL_IOS;}
	public void SetRATE_US_WP8_URL(string id){Instance.RATE_US_WP8_URL=id; DirtyEditor();}
    public static string getRATE_US_WP8_URL(){return Instance.RATE_US_WP8_URL;}
	

	


    static void DirtyEditor()
    {
  
    }
}

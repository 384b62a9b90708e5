/// <summary>
/// The brand an upload is built for (GGSSettings' APPLICATION_UPLOAD_BRAND_ fields); no script
/// names a value.
/// </summary>
public enum Brand
{
}

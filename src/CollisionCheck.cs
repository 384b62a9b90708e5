/*
 * Turns on the three children of "Fire1" and sends "gameOver" to "2DController" the first time
 * this trigger meets an object tagged "env".
 */
using UnityEngine;

public class CollisionCheck : MonoBehaviour
{
	bool isOnce=false;
	void Start()
	{
	
	}

	void Update()
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.CompareTag("env") && !isOnce)
        {
            isOnce = true;
            for (int i = 0; i < 3; i++)
            {
                GameObject.Find("Fire1").transform.GetChild(i).gameObject.SetActive(true);
            }
			GameObject.Find("2DController").SendMessage("gameOver");
		}
	}
}

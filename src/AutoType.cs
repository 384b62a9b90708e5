using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoType : MonoBehaviour
{
	public AudioClip sound;
	public GameObject[] controls;
	string message;
	public float letterPause = 0.2f;

	void Start()
	{
		// Holds the game paused while the intro types the Text's own text; TypeText releases it and
		// shows the controls.
		GameManager.Instance.pauseStatus = true;
		message = GetComponent<Text>().text;
		GetComponent<Text>().text = "";
		StartCoroutine(TypeText());
	}

	IEnumerator TypeText()
	{
		// One letter each letterPause, each with the clip if set; half a second after the last, play
		// resumes and the controls, hidden until then, show.
		foreach (char letter in message.ToCharArray())
		{
			gameObject.GetComponent<Text>().text += letter;
			if (sound)
				GetComponent<AudioSource>().PlayOneShot(sound);
			yield return 0;
			yield return new WaitForSeconds(letterPause);
		}
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.pauseStatus = false;
		foreach (GameObject control in controls)
			control.SetActive(true);
		GameObject.Find("Joystick").GetComponent<Image>().enabled = true;
		GameObject.Find("MobileJoystick").GetComponent<Image>().enabled = true;
		GameObject.Find("MiniMapCircle").transform.localScale = new Vector3(1, 1, 1);
		GameObject.Find("Pause").GetComponent<Button>().enabled = true;
		GameObject.Find("Help").GetComponent<Button>().enabled = true;
	}
}

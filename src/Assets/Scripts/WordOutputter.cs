/*
 * Shows queued messages one at a time. QueueMessage stores a message together with the delay to
 * wait before showing it. Update adds the frame time to sinceLast and, once that reaches the delay
 * at the head of the queue, shows the current language's entry as a new message prefab under
 * woVert, then resets sinceLast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class WordOutputter : MonoBehaviour {
	/// <summary>
	/// Two static queues, kept in step with one delay per message, are shared by every instance.
	/// </summary>
	static Queue<string[]> messages = new Queue<string[]>();
	static Queue<float> delays = new Queue<float>();
	float sinceLast;

	public static void QueueMessage(string[] message, string type, float delay){
		messages.Enqueue(message);
		delays.Enqueue(delay);
	}

	void Update () {
		sinceLast += Time.deltaTime;
		// At most one message appears per frame; e.g. messages queued with delays 1 and 0.5 appear
		// 1 s after the previous message shown, then 0.5 s after that.
		if(messages.Count > 0 && sinceLast >= delays.Peek()){
			delays.Dequeue();
			string line = messages.Dequeue()[Localise.languageInt];
			GameObject m = Instantiate(HoldPrefabs.uiMessage, GameController.uiController.woVert.transform, false);
			if(Localise.language != "AR"){
				m.GetComponent<Text>().text = line;
			}else{
				m.GetComponent<Text>().text = ArabicFixer.Fix(line);
			}
			sinceLast = 0;
		}
	}

	IEnumerator MarkerSize(){
		yield return 0;
		GameController.uiController.woMarker.gameObject.GetComponent<LayoutElement>().minHeight = GameController.uiController.typeLarge * 1.5f;
	}
}

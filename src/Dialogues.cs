/*
 * Each call flips the panel open or shut and writes the person's name, even when closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dialogues : MonoBehaviour {
	public GameObject dialoguePanel;
	public Text personName;

	public void OpenDialogue(GameObject person) {
		dialoguePanel.active = !dialoguePanel.active;
		personName.text = person.name;
	}
}

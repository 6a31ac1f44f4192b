/*
 * Component whose input handlers and Play method all have empty bodies.
 */
using UnityEngine;

public class clickerbleObj : MonoBehaviour {
	void OnHover(bool isOver) {
	}
	void OnPress(bool isPressed) { 
	}
	void OnClick() {
		
	}
	void OnSelect(bool isSelected) {
	}
	public void Play() {
		
	}
}

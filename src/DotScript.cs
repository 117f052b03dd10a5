/*
 * Handles one coloured item that can spread its colour onto neighbouring items. While start is
 * set, each frame Update raycasts the first touch, or the right mouse button, in 2D. If the hit
 * collider's tag differs from this item's, Update asks checkColorAvailable whether
 * control.currentColor may spread onto that tag. When the OverColor field comes back true, the
 * item snaps to the hit object and colorChange retags and recolours it. Both methods read and
 * write previousColor and currentColor on the shared GameControl, so control must be assigned.
 * getABCD, getColorTag and ChangeSprite map the tag to a letter, a base colour name or a sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// item class Script
public class DotScript : MonoBehaviour {
	
	/// <summary>
	/// Shared game state read and written by colorChange and checkColorAvailable; it must be
	/// assigned before start is set, since Update reaches it through checkColorAvailable.
	/// </summary>
	public GameControl control;
	
	public bool fix = false;
	/// <summary>
	/// Gates all input handling in Update; while false, touches and clicks are ignored.
	/// </summary>
	public bool start = false;
	/// <summary>
	/// Reset to eight 'P' entries whenever colorChange actually changes the tag.
	/// </summary>
	public char[] ItemData;
	public char[] MoveData;
	public char[] SetData;
	/// <summary>
	/// Read by checkColorAvailable: once the colour's animation has finished, a ConnData with no
	/// 'P' in it refuses spreading.
	/// </summary>
	public char[] ConnData; 
	public char[] EndData;

	public char Open_Color = 'P';
	public bool Open_U = false;
	public bool Open_D = false;
	public bool Open_L = false;
	public bool Open_R = false;
	
	public char End_Color = 'P';
	public bool End_U = false;
	public bool End_D = false;
	public bool End_L = false;
	public bool End_R = false;

	public Camera cam;

	public int Comp_No;
	public string Comp_Pos;

	public Sprite blankDotImage;
	public Sprite noneBlankDotImage;

	/// <summary>
	/// Result of the last checkColorAvailable call, read by Update right after it. It keeps its
	/// previous value when checkColorAvailable skips its switch, either because previousColor
	/// equals currentColor or because the letter is unknown.
	/// </summary>
	private bool OverColor = false;
	private char OverData = 'P';
	
	private Vector2 scaleCash;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// SMART PHONE TOUCH
		if(start  && (Input.touchCount > 0 || Input.GetMouseButton(1))) {
			// Input.GetMouseButton(1) stays true while the right button is held, so this block
			// runs every frame of a hold, not only on the press.
			RaycastHit2D hit;
			Debug.Log("Touch!");
			// A touch takes priority over the mouse position when both are present.
			if(Input.touchCount > 0) {
				// A ray with zero direction only reports a collider that contains the point
				// itself.
				hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
			} else {
				hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			}

			if (hit.collider != null) {
				// Touching an object with the same tag as this item does nothing.
				if(hit.collider.tag != this.tag) {
					Debug.Log("Hit!" + hit.collider.name);
					checkColorAvailable(hit.collider.tag);
					if(OverColor) 
					{
						// The item moves onto the hit object's position before it is recoloured.
						transform.position = hit.transform.position;
						colorChange();
					}
				}
			} 
		}
	
	}


	/// <summary>
	/// Maps control.currentColor 'A' to 'J' to a tag and a material colour. If the tag already
	/// matches, nothing changes. Otherwise the first character of the old tag goes to
	/// control.previousColor, the tag is replaced, ItemData is reset and the renderer colour is
	/// set. Example: currentColor 'B' on an item tagged "blue" stores 'b' and retags it "red". Any
	/// other letter leaves the item untouched. Each target tag must be defined in the Unity tag
	/// list, because assigning an undefined tag throws.
	/// </summary>
	public void colorChange(){
		
		switch (control.currentColor) {
			case 'A':
				if (tag != "blue") {
					control.previousColor = tag [0];
					transform.tag = "blue";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.2f, 0.509f, 0.7058f);
				}
				break;
			case 'B':
				if (tag != "red") {
					control.previousColor = tag [0];
					tag = "red";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.9019f, 0.298f, 0.2352f);
				}
				break;
			case 'C':
				if (tag != "green") {
					control.previousColor = tag [0];
					tag = "green";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.2274f, 0.7254f, 0.2f);
				}
				break;
			case 'D':
				if (tag != "yellow") {
					control.previousColor = tag [0];
					tag = "yellow";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.9411f, 0.7725f, 0.0470f);
				}
				break;
			case 'E':
				if (tag != "orange") {
					control.previousColor = tag [0];
					tag = "orange";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.9411f, 0.3725f, 0.0470f);
				}
				break;
			case 'F':
				if (tag != "blueD") {
					control.previousColor = tag [0];
					tag = "blueD";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.1019f, 0.098f, 0.5352f);
				}
				break;
			case 'G':
				if (tag != "white") {
					control.previousColor = tag [0];
					tag = "white";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (1f, 0.9811f, 0.9470f);
				}
				break;
			case 'H':
				if (tag != "brown") {
					control.previousColor = tag [0];
					tag = "brown";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.3f, 0.2658f, 0.0470f);
				}
				break;
			case 'I':
				if (tag != "greenD") {
					control.previousColor = tag [0];
					tag = "greenD";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.0274f, 0.3254f, 0.0274f);
				}
				break;
			case 'J':
				if (tag != "milk") {
					control.previousColor = tag [0];
					tag = "milk";
					ItemData = new char[] { 'P', 'P', 'P', 'P', 'P', 'P', 'P', 'P' };
					GetComponent<Renderer> ().material.color = new Color (0.6f, 0.4f, 0.2f);
				}
				break;
			default:
				break;
		}
	}

	// if the color is same, just Exit
	void checkColorAvailable(string arrivalColor) {
		// The whole decision is skipped when previousColor equals currentColor, and OverColor then
		// keeps its old value.
		if (control.previousColor != control.currentColor) {
			switch (control.currentColor) {
			case 'A':
				// Each letter looks up the clip with the matching name on control.anim's Animation
				// component, so that clip must exist. Once its normalizedTime is exactly 1 and
				// ConnData holds no 'P', spreading is refused whatever arrivalColor is. Otherwise
				// only the listed tags are accepted: for 'A', "pink", "green", "red", "orange" or
				// "yellow" give true, while "blue" gives false.
				if (control.anim.GetComponent<Animation> () ["Blue"].normalizedTime == 1f && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if ((arrivalColor == "pink" || arrivalColor == "green" || arrivalColor == "red" || arrivalColor == "orange" || arrivalColor == "yellow")) {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
				
			case 'B':
				if (control.anim.GetComponent<Animation> () ["Red"].normalizedTime == 1f && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if ((arrivalColor == "pink" || arrivalColor == "blue" || arrivalColor == "green" || arrivalColor == "orange" || arrivalColor == "yellow")) {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'C':
				if (control.anim.GetComponent<Animation> () ["Green"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if (arrivalColor == "blue" || arrivalColor == "orange") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'D':
				if (control.anim.GetComponent<Animation> () ["Yellow"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if ((arrivalColor == "pink" || arrivalColor == "blue" || arrivalColor == "orange")) {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'E':
				if (control.anim.GetComponent<Animation> () ["Orange"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if ((arrivalColor == "pink" || arrivalColor == "green" || arrivalColor == "red" || arrivalColor == "blue" || arrivalColor == "yellow")) {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'F':
				if (control.anim.GetComponent<Animation> () ["BlueD"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					// Letters 'F' to 'J' each accept exactly one arrival tag.
					if (arrivalColor == "yellow") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'G':
				if (control.anim.GetComponent<Animation> () ["White"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if (arrivalColor == "pink") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'H':
				if (control.anim.GetComponent<Animation> () ["Brown"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if (arrivalColor == "greenD") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'I':
				if (control.anim.GetComponent<Animation> () ["GreenD"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if (arrivalColor == "brown") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			case 'J':
				if (control.anim.GetComponent<Animation> () ["Milk"].normalizedTime == 1f  && !HasValue ('P', ConnData)) {
					OverColor = false;
				} else {
					if (arrivalColor == "blue") {
						OverColor = true;
					} else {
						OverColor = false;
					}
				}
				break;
			default:
				break;

			}
		}

	}
	
	/// <summary>
	/// Matches by prefix, so "blueD" gives 'B' and "greenD" gives 'G'. "pink" and any tag matching
	/// no prefix, such as "white", "brown" or "milk", both give 'P'.
	/// </summary>
	public char getABCD() {
		char Value = 'P';
		if(tag.StartsWith("blue")) {
			Value = 'B';
		} else if(tag.StartsWith("pink")) {
			Value = 'P';
		} else if(tag.StartsWith("green")) {
			Value = 'G';
		} else if(tag.StartsWith("red")) {
			Value = 'R';
		} else if(tag.StartsWith("orange")) {
			Value = 'O';
		} else if(tag.StartsWith("yellow")) {
			Value = 'Y';
		}
		return Value;
	}
	
	/// <summary>
	/// A linear scan that returns true on the first match; an empty array gives false.
	/// </summary>
	public bool HasValue(char checkValue, char[] checkArray) {
		foreach (char c in checkArray) {
			if(c==checkValue) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only the six base tags get noneBlankDotImage. The switch compares whole strings, so "blueD",
	/// "greenD" and any other tag keep their current sprite.
	/// </summary>
	public void ChangeSprite() {

		switch(tag)
		{
		case "green" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		case "red" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		case "blue" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		case "pink" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		case "yellow" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		case "orange" : GetComponent<SpriteRenderer>().sprite = noneBlankDotImage;
			break;
		}
	}


/// <summary>
/// Uses the same prefix order as getABCD but returns the base name. A tag matching none of the six
/// prefixes returns an empty string.
/// </summary>
public string getColorTag() {
		string Value = "";
		if(tag.StartsWith("blue")) {
			Value = "blue";
		} else if(tag.StartsWith("pink")) {
			Value = "pink";
		} else if(tag.StartsWith("green")) {
			Value = "green";
		} else if(tag.StartsWith("red")) {
			Value = "red";
		} else if(tag.StartsWith("orange")) {
			Value = "orange";
		} else if(tag.StartsWith("yellow")) {
			Value = "yellow";
		}
		return Value;
	}
}

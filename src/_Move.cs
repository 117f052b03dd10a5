/*
 * While enabled, nudges its own GameObject 0.03 units per left click; LogicManager enables it for
 * the selected piece. Individual mode compares the click point with the clicked object's centre in
 * viewport space and moves only if CheckBlockCondition allows; it then zeroes onBlock on the
 * clicked object's MainBlocks. Combined mode compares screen positions and moves without any
 * check. Up and down change z, so the pieces move in the x–z plane.
 */
using UnityEngine;

/* This script handles moving the puzzle items */
public class _Move : MonoBehaviour 
{
	public enum SelectionType{Individual, Combined};
	public SelectionType SelectionTypeValue = SelectionType.Individual;
	
	/// <summary>
	/// Only element 0 is read. Its onBlock must be nonzero for any move in Individual mode.
	/// </summary>
	public MainBlocks[] mainBlocksArray;
	
	public enum MovmentType{Up, Down, Left, Right};
	public MovmentType LeftRight, UpDown;
	
	//Standard Monobehaviour Methods
	void OnEnable()
	{
		CheckBlockSelectionType();
	}
	
	void Update() 
	{
		if(SelectionTypeValue == SelectionType.Individual)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, 100.0f))
				{
					// Both points are converted to viewport space, so the click is compared with
					// the clicked object's centre. The component moves its own transform, which
					// need not be the object that was clicked.
					Vector3 mousePosition = Camera.main.WorldToViewportPoint(hit.point);
					Vector3 pos = Camera.main.WorldToViewportPoint(hit.transform.position);
					
					if(pos.x < mousePosition.x && CheckBlockCondition(LeftRight))
					{
						moveRight(0.03f);
						
						// If mainBlocksArray[0] is this same MainBlocks, zeroing it makes the
						// later checks in this frame fail, so one click moves along at most one
						// axis.
						hit.transform.GetComponentInChildren<MainBlocks>().onBlock = 0;
					}
					
					if(pos.x > mousePosition.x && CheckBlockCondition(LeftRight))
					{
						moveLeft(0.03f);
						
						hit.transform.GetComponentInChildren<MainBlocks>().onBlock = 0;
					}
					
					// A click below the object's centre in the viewport moves it up, increasing z.
					if(pos.y > mousePosition.y && CheckBlockCondition(UpDown))
					{
						moveUp(0.03f);
						
						hit.transform.GetComponentInChildren<MainBlocks>().onBlock = 0;
					}
					
					if(pos.y < mousePosition.y && CheckBlockCondition(UpDown))
					{
						moveDown(0.03f);
						
						hit.transform.GetComponentInChildren<MainBlocks>().onBlock = 0;
					}
				}
			}
		}
		else if(SelectionTypeValue == SelectionType.Combined)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, 100.0f))
				{
					// Uses screen pixels and no block check. A click exactly level with the centre
					// leaves that axis still, and a diagonal offset moves along both axes.
					Vector3 pos = Camera.main.WorldToScreenPoint(hit.transform.position);
					
					if(Input.mousePosition.x > pos.x)
					{
						moveRight(0.03f);
					}
					
					if(Input.mousePosition.x < pos.x)
					{
						moveLeft(0.03f);
					}
					
					if(Input.mousePosition.y > pos.y)
					{
						moveUp(0.03f);
					}
					
					if(Input.mousePosition.y < pos.y)
					{
						moveDown(0.03f);
					}
				}
			}
		}
	}
	
	//Protected Methods
	//Check which selection the player prefers
	bool CheckBlockSelectionType()
	{
		// True only for Individual mode.
		if(SelectionTypeValue == SelectionType.Individual)
		{
			return true;
		}
		else if(SelectionTypeValue == SelectionType.Combined)
		{
			return false;
		}
		else
		{
			return false;
		}
	}
	
	//Check whether a block condition is allowed or not
	bool CheckBlockCondition(MovmentType mType)
	{
		// Every direction applies the same test, that element 0's onBlock is nonzero, so the
		// LeftRight and UpDown values passed in do not change the outcome.
		bool value = false;
		
		if(mType == MovmentType.Left)
		{
			if(mainBlocksArray[0].onBlock != 0)
			{
				value = true;
			}
		}
		
		if(mType == MovmentType.Right)
		{
			if(mainBlocksArray[0].onBlock != 0)
			{
				value = true;
			}
		}
		
		if(mType == MovmentType.Up)
		{
			if(mainBlocksArray[0].onBlock != 0)
			{
				value = true;
			}
		}
		
		if(mType == MovmentType.Down)
		{
			if(mainBlocksArray[0].onBlock != 0)
			{
				value = true;
			}
		}
				
		if(value == true)
			return true;
		else
			return false;
	}
	
	//Handle moving the item in the left direction
	void moveLeft(float speed)
	{
		// The distance per click is the speed argument, 0.03 in every call, and is not scaled by
		// frame time.
		Vector3 pos = transform.position;
		pos.x -= speed;
		transform.position = pos;
	}
	
	//Handle moving the item in the right direction
	void moveRight(float speed)
	{
		Vector3 pos = transform.position;
		pos.x += speed;
		transform.position = pos;
	}
	
	//Handle moving the item in the up direction
	void moveUp(float speed)
	{
		Vector3 pos = transform.position;
		pos.z += speed;
		transform.position = pos;
	}
	
	//Handle moving the item in the down direction
	void moveDown(float speed)
	{
		Vector3 pos = transform.position;
		pos.z -= speed;
		transform.position = pos;
	}
}

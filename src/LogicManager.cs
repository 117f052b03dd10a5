/*
 * Handles left-click selection of movable pieces in a 3D scene. Each frame, MainMovement raycasts
 * from the mouse. On a "SelectableItem" whose _Move is disabled, it enables that _Move and moves
 * PlayerObject to the item's x and z at SquareObject's height. Clicking anything else disables
 * every _Move found and zeroes the positive block counters under those that were enabled. _Move
 * refuses moves while onBlock is 0.
 */
using UnityEngine;

/* This script is responsible for handling the gameplay world */
public class LogicManager : MonoBehaviour 
{
	public GameObject PlayerObject;
	public GameObject SquareObject;
	public Camera MainCamera;
	
	//Overrides and Standard Message Methods
	//Initializes the program variables before starting the program
	void Awake()
	{
		Initialize();
	}
	
	//Update is called once per frame
	void Update()
	{
		MainMovement();
	}
	
	//Protected Methods
	//Initializes the program variables before starting the program
	void Initialize()
	{
		ShowCurrentStatus();
	}
	
	//Handles touch gestures
	void MainMovement()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			// Only colliders within 100 units count; a click on empty space changes nothing.
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				Vector3 selectedOrTargetItemPosition = hit.transform.position;
				
				if(hit.transform.tag == "SelectableItem")
				{
					if(hit.transform.GetComponent<_Move>().enabled == false)
					{
						hit.transform.GetComponent<_Move>().enabled = true;
						
						Vector3 pos = SquareObject.transform.position;
						pos.x = selectedOrTargetItemPosition.x;
						pos.z = selectedOrTargetItemPosition.z;
						
						PlayerObject.transform.position = pos;
					}
				}
				else
				{
							
					// Every _Move found is disabled at the end of its iteration; only those that
					// were enabled get their counters reset.
					_Move[] playerControlledObjectsArray = GameObject.FindObjectsOfType<_Move>();
					
					for(int i = 0; i < playerControlledObjectsArray.Length; i++)
					{
						if(playerControlledObjectsArray[i].enabled == true)
						{
							MainBlocks mb = playerControlledObjectsArray[i].GetComponentInChildren<MainBlocks>();
							
							// Negative counters are left as they are; only positive ones are reset
							// to 0.
							if(mb.onBlock > 0)
							{
								mb.onBlock = 0;
							}
							
							if(mb.block1 > 0)
							{
								mb.block1 = 0;
							}
							
							if(mb.block2 > 0)
							{
								mb.block2 = 0;
							}
							
							if(mb.block3 > 0)
							{
								mb.block3 = 0;
							}
							
							if(mb.block4 > 0)
							{
								mb.block4 = 0;
							}
							
							if(mb.block5 > 0)
							{
								mb.block5 = 0;
							}
							
							if(mb.block6 > 0)
							{
								mb.block6 = 0;
							}
							
							if(mb.block7 > 0)
							{
								mb.block7 = 0;
							}
							
							if(mb.block8 > 0)
							{
								mb.block8 = 0;
							}
						}
						
						playerControlledObjectsArray[i].GetComponent<_Move>().enabled = false;
					}
					
				}
			}
		}
	}
	
	void ShowCurrentStatus()
	{
	}
}

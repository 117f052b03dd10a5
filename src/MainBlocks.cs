using UnityEngine;

/* This script records where the player is currently situated */
public class MainBlocks : MonoBehaviour 
{
	public enum BlockStates{OnBlock, InBlock, FreeBlock};
	public BlockStates BlockStatesValue = BlockStates.FreeBlock;
	
	//Position of the block the player is currently on
	public int onBlock = 5;
	
	//Numbering of the blocks so that we know which one the player is currently on at anytime
	public int block1 =0;
	public int block2 =0;
	public int block3 =0;
	public int block4 =0;
	public int block5 =0;
	public int block6 =0;
	public int block7 =0;
	public int block8 =0;
}

/*
 * Free mode: only an empty gameStart, so every other hook keeps base behaviour.
 */
using UnityEngine;

public class FreeType : AbstractType {

	public override void gameStart (){

	}
	
}

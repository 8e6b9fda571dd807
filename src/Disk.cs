/*
 * A Monster whose stopMove override does nothing, so calls to it leave movement running.
 */
using UnityEngine;

public class Disk : Monster {

	protected override void stopMove(){
		return ;
	}
}

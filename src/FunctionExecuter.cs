/*
 * Runs each configured EventDelegate in array order.
 */
using UnityEngine;

public class FunctionExecuter : MonoBehaviour {
	
	public EventDelegate[] functions;

	public void execute()
	{
		for (int i = 0; i < functions.Length; ++i)
		{
			functions[i].Execute();
		}
	}// 함수 실행
}

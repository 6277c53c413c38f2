/*
 * Empty Start, Update, Init and Exit hooks; none runs any code.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}


	public void Init()
	{
		
	}
	
	public void Exit()
	{
		
	}

}

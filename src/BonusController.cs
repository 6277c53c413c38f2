/*
 * Init forwards to FortuneWheelManager.Instance.Init(); Exit has no body.
 */
using UnityEngine;
public class BonusController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		
	}
    public void Init()
	{

		FortuneWheelManager.Instance.Init();

	}
    public void Exit()
    {

    }
}

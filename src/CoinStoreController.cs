/*
 * A Unity component with Init and Exit hooks and seven coin-pack button handlers; every method
 * body here is empty, so calling any of them changes no state.
 */
using UnityEngine;

public class CoinStoreController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	public void Init ()
	{

	}
	
	public void Exit ()
	{

	}
	public  void OnBuyPack1ButtonClick(){
    }
	
    public  void OnBuyPack2ButtonClick(){
    }

    public  void OnBuyPack3ButtonClick(){
    }

    public  void OnBuyPack4ButtonClick(){
    }

    public  void OnBuyPack5ButtonClick(){
    }

    public  void OnBuyPack6ButtonClick(){
    }

    public  void OnBuyPack7ButtonClick(){
    }
}

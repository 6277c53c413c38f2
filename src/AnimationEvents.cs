/*
 * Forwards each StopShooting call to the StopShooting method of the AI assigned to cop.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour
{
    public AI cop;

    void Start()
    {

    }
    public void StopShooting()
    {
        cop.StopShooting();
    }

}

// Stand-ins for the asset-store plug-ins the game's scripts call: MasterAudio (two volumes),
// the WhiteCat tweener (a Behaviour that plays while enabled), and the FPS kit's PlayerWeapons
// and AI, small working replacements written from their callers.
using System.Collections;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
        public static float MasterVolumeLevel = 1f;
        public static float PlaylistMasterVolume = 1f;
    }
}

namespace WhiteCat.Tween
{
    public class Tweener : Behaviour { }
}

public class PlayerWeapons : MonoBehaviour
{
    public int currentWeapon;

    /// <summary>Switches to the weapon at that index a frame later.</summary>
    public IEnumerator SelectWeapon(int index, bool isDropping, bool isPickup)
    {
        yield return null;
        currentWeapon = index;
        Debug.Log("PlayerWeapons: weapon " + index + " selected");
    }
}

public class AI : MonoBehaviour
{
    public bool shooting = true;

    public void StopShooting()
    {
        shooting = false;
        Debug.Log("AI: " + name + " stops shooting");
    }
}

/*
 * Destroys the coin 0.1 seconds after Score sends it CollectMe.
 */
using UnityEngine;

public class coin : MonoBehaviour
{

    public void CollectMe()
    {
        Destroy(gameObject, 0.1f);
    }
}

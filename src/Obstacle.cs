/*
 * Sets each spawned obstacle's leftward speed and random downward shift from the level number and
 * the chosen plane. Level 3 with plane 1 gives range 4 and velocity -4, and level 7 with plane 0
 * gives range 5 and velocity -5.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    Levels levelsScript;
    public float range;
    public Vector2 velocity = new Vector2(-4.0f, 0);
    int myPlane;




    void Start()
    {
        myPlane = PlayerPrefs.GetInt("myPlane", 0);
        levelsScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<Levels>();
        if (levelsScript.levelNumber >= 5)
        {
            range = 5f;
        }
        else
        {
            range = levelsScript.levelNumber + myPlane;
        }
        velocity = new Vector2(-levelsScript.levelNumber - myPlane, 0);
        if (levelsScript.levelNumber >= 6)
        {
            velocity = new Vector2(-levelsScript.levelNumber + 2 - myPlane, 0);
        }
        rigidbody2D.velocity = velocity;
        // Random.value lies between 0 and 1, so the obstacle moves down by anywhere from 0 to
        // range units.
        transform.position = new Vector3(transform.position.x, transform.position.y - range * Random.value, transform.position.z);
    }

}

/*
 * Drives the player's plane. Start applies the plane chosen in the Store: its sprite, its engine
 * or jet sound, and its extra hearts. Update flaps on a released space key or an ended touch, and
 * watches for the plane leaving the screen. Collisions spend hearts, and Die plays the crash
 * effects before StartOver loads the Final scene three seconds later.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class MyPlayer : MonoBehaviour
{
    public Vector2 jumpForce = new Vector2(0, 300);
    float minVol = 0.2f;
    float maxVol = 1f;
    public Sprite[] planes;
    public int myPlane;
    public AudioSource engine;
    public AudioSource jet;
    public AudioSource smash;
    public GameObject smokeTrail;
    public GameObject sparks;
    public GameObject smoke2d;
    public GameObject explosion;
    public GameObject fire;
    public int hearts;
    public Texture2D heart;

    private SpriteRenderer spriteRender;
    bool dead;

    void Start()
    {
        spriteRender = GetComponent<SpriteRenderer>();
        myPlane = PlayerPrefs.GetInt("myPlane", 0);
        spriteRender.sprite = planes[myPlane];
        if (myPlane == 0)
        {
            engine.audio.volume = 0.2f;
            jet.enabled = false;
        }
        else
        {
            engine.enabled = false;
            jet.audio.volume = 0.9f;
        }
        smash.audio.volume = 1.0f;
        smokeTrail.SetActive(true);
        sparks.SetActive(false);
        smoke2d.SetActive(false);
        fire.SetActive(false);
        explosion.SetActive(false);
        // Saved hearts default to 3, plus 5 for plane 1 and 10 for plane 2, so the commercial
        // plane starts with 13 by default.
        hearts = PlayerPrefs.GetInt("hearts", 3);
        if (myPlane == 1)
        {
            hearts = hearts + 5;
        }
        if (myPlane == 2)
        {
            hearts = hearts + 10;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space) )
        {
            // Zeroing the velocity first makes each flap give the same lift no matter how fast the
            // plane was falling.
            rigidbody2D.velocity = Vector2.zero;
            rigidbody2D.AddForce(jumpForce);
            // The key path raises this object's own AudioSource while the touch path raises
            // engine, and the maxVol check below reads the object's own source.
            audio.volume += minVol;
        }
        for (var i = 0; i < Input.touchCount; i++)
        {
            var touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Ended)
            {
                rigidbody2D.velocity = Vector2.zero;
                rigidbody2D.AddForce(jumpForce);
                engine.audio.volume += minVol;
            }
        }
        if (audio.volume >= maxVol)
        {
            if (myPlane == 0)
            {
                // SmoothStep(1, 0.2, 0.2) is about 0.92, so crossing the maximum drops the volume
                // back to roughly 0.9.
                engine.audio.volume = Mathf.SmoothStep(maxVol, minVol, minVol);
                jet.audio.volume = 0f;
            }
            else
            {
                jet.audio.volume = Mathf.SmoothStep(maxVol, minVol, minVol);
                engine.audio.volume = 0f;
            }
        }
        Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // Leaving through the top or bottom edge ends the run, and the horizontal position is not
        // checked.
        if (screenPoint.y > Screen.height || screenPoint.y < 0)
            Die();

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        Handheld.Vibrate();
        // A hit spends a heart while any remain, and only a hit at zero kills. With 3 hearts, the
        // first three hits bring sparks at 2 and smoke at 1, and the fourth hit calls Die.
        if (hearts > 0)
        {
            hearts--;
            if (hearts <= 2)
            {
                sparks.SetActive(true);
            }
            if (hearts <= 1)
            {
                smoke2d.SetActive(true);
            }
        }
        else
        {
            Die();
        }
    }
    void OnGUI()
    {
        if (!heart)
        {
            Debug.LogError("Assign a Texture in the inspector.");
            return;
        }
        // Draws one icon per remaining heart, stepped 10 pixels apart, so icons a tenth of the
        // screen wide overlap; at zero hearts none are drawn.
        for (int i = 1; i <= hearts; i++)
        {
            GUI.DrawTexture(new Rect(10 * i, 10, Screen.width * 0.1f, Screen.width * 0.1f), heart);
        }
    }

    void Die()
    {
        // The plane dies once; it stays off the screen and may be hit again while it waits.
        if (dead)
            return;
        dead = true;
        Handheld.Vibrate();
        smash.Play();
        smokeTrail.SetActive(false);
        // Hiding the sprite leaves only the fire and explosion visible during the three-second
        // wait.
        renderer.enabled = false;
        fire.SetActive(true);
        explosion.SetActive(true);
        StartCoroutine(StartOver());
    }
    IEnumerator StartOver()
    {
        float timeToWait = 3.0f;
        yield return new WaitForSeconds(timeToWait);

        Destroy(gameObject);
        Application.LoadLevel("Final");
    }
}

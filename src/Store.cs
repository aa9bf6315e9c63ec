/*
 * Shows the bank saved by Score and offers each plane whose price the bank covers. Buying writes
 * myPlane, subtracts the price, saves the bank and reloads this scene so Start reads the new
 * amount. With 350 in the bank the default and jet buttons show, and buying the jet leaves 50.
 * Escape returns to the Start scene.
 */
using UnityEngine;
using MadLevelManager;

public class Store : MonoBehaviour
{
    [SerializeField]
    protected int bank;

    public GUISkin mySkin;
    public string bankText;

    public Texture2D prop;
    public Texture2D jet;
    public Texture2D com;

    void Start()
    {
        bank = PlayerPrefs.GetInt("bank", 0);
        // Formatted as currency with two decimals in the current culture; the text is set only
        // here, which is why a purchase reloads the scene.
        bankText = bank.ToString("C2");
    }

    void OnGUI()
    {
        GUI.skin = mySkin;
        GUILayout.BeginArea(new Rect(50, 10, Screen.width - 100, Screen.height - 20));

        GUILayout.Box("Available Upgrades");
        GUILayout.Box("Your Bank Amount: " + bankText);

        GUILayout.BeginHorizontal("Click to Upgrade.");

        // Picking the default plane again also costs 100.
        if (bank >= 100)
        {

            if (GUILayout.Button(prop))
            {
                PlayerPrefs.SetInt("myPlane", 0);
                bank = bank - 100;
                PlayerPrefs.SetInt("bank", bank);
                Application.LoadLevel("Store");
            }
            GUILayout.Label("Default Plane for $100");
        }

        if (bank >= 300)
        {
            if (GUILayout.Button(jet))
            {
                PlayerPrefs.SetInt("myPlane", 1);
                bank = bank - 300;
                PlayerPrefs.SetInt("bank", bank);
                Application.LoadLevel("Store");
            }
            GUILayout.Label("Upgrade to Jet for $300");
        }

        if (bank >= 1000)
        {
            if (GUILayout.Button(com))
            {
                PlayerPrefs.SetInt("myPlane", 2);
                bank = bank - 1000;
                PlayerPrefs.SetInt("bank", bank);
                Application.LoadLevel("Store");
            }
            GUILayout.Label("Upgrade to Commercial for $1000");
        }

        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
        GUI.Label(new Rect(Screen.width - 310, Screen.height - 50, 300, 100), "Hit Back to go to Main Menu");
    }
}

/*
 * Demonstrates round trips through the SecPlayerPrefs library. Start writes a float, a bool, an
 * int and a string under fixed keys and logs the values read back. It then saves a filled
 * SecureplayerPrefsDemoClass through one SecureDataManager and reads it back through a second
 * manager built with the same "name" key.
 */
using UnityEngine;


using SecPlayerPrefs;

/// <summary>
/// Plain data record for the save and load demo; the constructor gives each field a non-null, zero
/// or false default.
/// </summary>
[System.Serializable]
public class SecureplayerPrefsDemoClass
{
    public string playID { get; set; }

    public int type { get; set; }

    public bool incremental { get; set; }



    public SecureplayerPrefsDemoClass()
    {
        playID = string.Empty;
        type = 0;
        incremental = false;
    }
}

public class SecurePlayerPrefsDemo : MonoBehaviour
{
    private void Start()
    {
        SecurePlayerPrefs.SetFloat("float", 0.1f);
        SecurePlayerPrefs.SetBool("bool", true);
        SecurePlayerPrefs.SetInt("int", 100);
        SecurePlayerPrefs.SetString("string", "amazing!");

        Debug.Log(SecurePlayerPrefs.GetFloat("float"));
        Debug.Log(SecurePlayerPrefs.GetBool("bool"));
        Debug.Log(SecurePlayerPrefs.GetInt("int"));
        Debug.Log(SecurePlayerPrefs.GetString("string"));

        SecureplayerPrefsDemoClass testClass = new SecureplayerPrefsDemoClass();

        SecureDataManager<SecureplayerPrefsDemoClass> secureDataManagersaveData = new SecureDataManager<SecureplayerPrefsDemoClass>("name");
        testClass.incremental = true;
        testClass.playID = "tester";
        testClass.type = 10;

        secureDataManagersaveData.Save(testClass);

        // A second manager with the same "name" key is used to read the object back.
        SecureDataManager<SecureplayerPrefsDemoClass> secureDataManagerloadData = new SecureDataManager<SecureplayerPrefsDemoClass>("name");
        testClass = secureDataManagerloadData.Get();
        Debug.Log(testClass.incremental);
        Debug.Log(testClass.type);
        Debug.Log(testClass.playID);
    }

}

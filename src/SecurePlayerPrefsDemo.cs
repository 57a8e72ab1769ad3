/*
 * Exercises SecurePlayerPrefs on start: it writes a float, a bool, an int and a string, then logs
 * each value read back. It then saves a sample object through SecureDataManager under the key
 * "name" and reads it back through a second manager.
 */
using System.Xml.Serialization;
using System.Text;
using UnityEngine;
using System;

public class SecurePlayerPrefsDemo : MonoBehaviour {
    void Start() {
        SecPlayerPrefs.SecurePlayerPrefs.SetFloat("float", 0.1f);
        SecPlayerPrefs.SecurePlayerPrefs.SetBool("bool", true);
        SecPlayerPrefs.SecurePlayerPrefs.SetInt("int", 100);
        SecPlayerPrefs.SecurePlayerPrefs.SetString("string", "amazing!");

        Debug.Log(SecPlayerPrefs.SecurePlayerPrefs.GetFloat("float"));
        Debug.Log(SecPlayerPrefs.SecurePlayerPrefs.GetBool("bool"));
        Debug.Log(SecPlayerPrefs.SecurePlayerPrefs.GetInt("int"));
        Debug.Log(SecPlayerPrefs.SecurePlayerPrefs.GetString("string"));

        SecureplayerPrefsDemoClass sampleInstance = new SecureplayerPrefsDemoClass();
        SecPlayerPrefs.SecureDataManager<SecureplayerPrefsDemoClass> sampleManager = new SecPlayerPrefs.SecureDataManager<SecureplayerPrefsDemoClass>("name");

        sampleInstance.incremental = true;
        sampleInstance.playID = "tester";
        sampleInstance.type = 10;

        sampleManager.Save(sampleInstance);

        // A new manager is built after Save because the first one's Get still returns what it
        // loaded at construction; this one reloads from storage.
        SecPlayerPrefs.SecureDataManager<SecureplayerPrefsDemoClass> sampleManager2 = new SecPlayerPrefs.SecureDataManager<SecureplayerPrefsDemoClass>("name");

        sampleInstance = sampleManager2.Get();

        Debug.Log(sampleInstance.incremental);
        Debug.Log(sampleInstance.type);
        Debug.Log(sampleInstance.playID);
    }
}

/// <summary>
/// Sample payload whose public properties XmlSerializer writes; the constructor supplies the
/// defaults used when nothing is stored yet.
/// </summary>
[System.Serializable]
public class SecureplayerPrefsDemoClass {

    public SecureplayerPrefsDemoClass() {
        playID = String.Empty;
        type = 0;
        incremental = false;
    }

    public string playID { get; set; }

    public int type { get; set; }

    public bool incremental { get; set; }
}

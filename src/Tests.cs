/*
 * Scratch behaviour: Start prints a string with one item replaced, and each mouse click starts
 * loading scene 0 asynchronously, printing progress every frame.
 */
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using System.Net.NetworkInformation;

public class Tests : MonoBehaviour {
    public static string ip = "192.168.100.9";
	string assetT;

	// Use this for initialization
	void Start () {
		// With index 3, characters 0 to 5 give x-f-d-, position 6 becomes x and the rest gives -w,
		// so it prints x-f-d-x-w.
		int index = 3;
		string temp = "x-f-d-w-w";

		//hapus bagian index
		print(temp.Substring(0, index*2) + "x" + temp.Substring(index*2+1,temp.Length - index*2 - 1));
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
			StartCoroutine (loadingX ());
        }
	}

    IEnumerator loadingX()
    {
		// Index 0 is the first scene in the build settings.
		AsyncOperation ope = Application.LoadLevelAsync (0);
		while (!ope.isDone) {
			print (ope.progress);
			yield return null;
		}
    }
}

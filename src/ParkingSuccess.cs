using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds a reference to the finish zone; its trigger does nothing.
/// </summary>
public class ParkingSuccess : MonoBehaviour {

    public ParkingDestination parkDestObj;
    public int tNum;
    // Use this for initialization
    void Start () {

        parkDestObj = FindObjectOfType<ParkingDestination>();
	}

    // Update is called once per frame
    void Update() {
	}

    void OnTriggerEnter(Collider other)
    {
        
    }
}

/*
 * Looks up the player and AI cars by tag, then each frame checks how far apart they are and, once
 * past TargetDist, adds one rope break and destroys itself.
 */
using UnityEngine;

public class BreakPoint : MonoBehaviour
{
	public Transform Car1;
	public Transform CarAI;
	public float Distance;
    public float TargetDist;
    // Use this for initialization
    public void Start()
    {
        Car1 = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
        if (!Car1)
        {
            Debug.Log("NULLLL");
        }
        else
        {
            Debug.Log(Car1.name);
        }

        CarAI = GameObject.FindGameObjectWithTag("AI").GetComponent<Transform>();

    }

    // Update is called once per frame
    void Update()
    {
        Distance = Vector3.Distance(Car1.position, CarAI.position);

        // Destroying this object stops its Update, so each instance counts at most one break; with
        // TargetDist 10, a distance of 10.5 triggers it.
        if (Distance > TargetDist)
        {
            Debug.Log("RopeController " + this.gameObject.name);
            FindObjectOfType<GameManager>().RopeBreak++;
            Destroy(this.gameObject);
        }
    }
}

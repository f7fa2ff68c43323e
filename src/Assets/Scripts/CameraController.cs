/*
 * Keeps the camera on a line from the cameraPosition anchor to the cameraLookAt target, turned to
 * face the target every frame. If a collider lies between the two, the camera is pulled in front
 * of it.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    // Start is called before the first frame update
    private Transform myTrans;
    public GameObject cameraPosition;
    private Transform posTrans;
    public GameObject cameraLookAt;
    private Transform lookTrans;
    void Start()
    {
        myTrans = GetComponent<Transform>();
        posTrans = cameraPosition.GetComponent(typeof(Transform)) as Transform;
        lookTrans = cameraLookAt.GetComponent(typeof(Transform)) as Transform;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        // The 7 radian step is more than pi, so the result turns fully to point from the anchor at
        // the look target.
        Vector3 dir = Vector3.RotateTowards (Vector3.forward, lookTrans.position - posTrans.position, 7f, 100f);
        float dist = Vector3.Distance (posTrans.position, lookTrans.position);

        if (Physics.Raycast (posTrans.position, dir, out hit, dist)){
            // The camera is placed 0.5 units from the hit point toward the target, so it sits on
            // the target's side of the obstacle.
            myTrans.position = Vector3.MoveTowards (hit.point, lookTrans.position, 0.5f);
        }
        else {
            myTrans.position = posTrans.position;
        }
        
        myTrans.LookAt (lookTrans);
    }
}

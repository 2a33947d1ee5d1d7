using UnityEngine;

public class cameraFollow2 : MonoBehaviour
{
    //so the target can be set
    public Transform target;
    private Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        //get current pos
        targetPos = transform.position;
        //so camera won't follow after death
        trashCollector.instance.OnPlayerDeath += StopCameraFollow;
    }

    /// <summary>
    /// Disabling the component stops Update, so the camera stays where the player died.
    /// </summary>
    private void StopCameraFollow() {
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        //if the target doesn't exist, then this doesn't need to happen
        if (!target)
            return;

        //if the target is below the camera, forget it,..
        //this keeps the camera in the same position, and if it goes up, it'll be in the right position
        if (target.position.y < transform.position.y)
            return;

        // Only y follows the target; x and z keep the camera's starting values.
        targetPos.y = target.position.y;
        transform.position = targetPos;
    }
}

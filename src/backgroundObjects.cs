using UnityEngine;

/* This was a fun little feature to see something always flying towards
 * the character making them feel fast,... I dunno..
 * */


public class backgroundObjects : MonoBehaviour
{
    [SerializeField] private Transform instantiateLeft;
    [SerializeField] private Transform instantiateRight;
    private float randY;
    private float randX;


    //reference to the objects that'll appear behind
    [SerializeField] GameObject ninjaStar1;
    [SerializeField] GameObject ninjaStar2;
    [SerializeField] GameObject Obj1;
    [SerializeField] GameObject Obj2;
    [SerializeField] GameObject Obj3;
    [SerializeField] GameObject Obj4;
    [SerializeField] GameObject Obj5;
    [SerializeField] GameObject Obj6;
    GameObject currentObj;

    private float dir = 6;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns almost at once, then every 2.5 seconds, the same as each object's lifetime below.
        InvokeRepeating("SpawnObject", 0.01f, 2.5f);
    }

    private void SpawnObject()
    {
        //0 = left , 1 = right , simple i think
        int xSpawn = Random.Range(0, 2);

        // Integer Random.Range excludes the max, so this picks 1 to 8, one case per prefab, each
        // with a 1 in 8 chance.
        switch (Random.Range(1, 9))
        {
            case 1:
                currentObj = ninjaStar1;
                break;
            case 2:
                currentObj = ninjaStar2;
                break;
            case 3:
                currentObj = Obj1;
                break;
            case 4:
                currentObj = Obj2;
                break;
            case 5:
                currentObj = Obj3;
                break;
            case 6:
                currentObj = Obj4;
                break;
            case 7:
                currentObj = Obj5;
                break;
            case 8:
                currentObj = Obj6;
                break;
        }

        //spawn anywhere in a 10 unit range so it doesn't look too repetitive
        randY = Random.Range(instantiateLeft.position.y - 5f, instantiateLeft.position.y + 5f);
        

        //instantiate the object so we have a handy reference to it
        currentObj = Instantiate(currentObj, new Vector3(instantiateLeft.position.x, randY, instantiateLeft.position.z), transform.rotation);

        //set it's directions and have it spin
        int _xDir = 1;
        if (xSpawn == 0)
            _xDir = -1;

        // Objects move at dir (6) units per second, and the spin flips with the travel direction
        // so they roll the way they fly.
        currentObj.GetComponent<Rigidbody2D>().velocity = Vector2.right *  dir * _xDir;
        currentObj.GetComponent<Rigidbody2D>().angularVelocity = -500 * _xDir;

        // Side 1 starts at the left anchor and flies right; side 0 starts at the right anchor and
        // flies left, so objects always cross the screen.
        randX = (xSpawn == 1) ? instantiateLeft.position.x : instantiateRight.position.x;

        currentObj.transform.position = new Vector3(randX, currentObj.transform.position.y, currentObj.transform.position.z);
        
        //destroy after two point five seconds
        Destroy(currentObj, 2.5f);



    }

}

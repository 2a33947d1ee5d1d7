using UnityEngine;

public class Instantiator : MonoBehaviour
{
    [SerializeField] private platformObstacles platforms;

    [HideInInspector]
    public int blockCount = 0;
    private Vector3 spawnPoint = new Vector3(-2, 20, 0);

    [SerializeField] private float firstPlatformYPos = 20;
    [SerializeField] private float firstSamuraiYPos = 55;
    //spawn a new obstacle every seven units
    private float heightCounter = 7;

    private int maxBlocks = 5;
    private Vector3 gapPadding = new Vector3(0.4f, 0f, 0f);
    private void Start() {
        spawnPoint.y = firstPlatformYPos;
        // Tries every 0.1 seconds; calls return early once blockCount reaches maxBlocks.
        InvokeRepeating("MakeBlocks", 0.01f, 0.1f);
    }

    private void MakeBlocks() {
        //if it's met the max blocks, that's it
        if (blockCount >= maxBlocks)
            return;
        // Integer Random.Range excludes the max, so x is only -1 or 0.
        spawnPoint.x = Random.Range(-1, 1);
        platformObstacles objRef = Instantiate(platforms, spawnPoint, transform.rotation);

        //spawn the samurai with a yPos and private trasform variables so they can be moved and stuff!
        objRef.Spawn(firstSamuraiYPos);
        //widen the gap between the platforms by gapPadding
        objRef.platformLeft.localPosition -= gapPadding;
        objRef.platformRight.localPosition += gapPadding;
        //Move the next probably spawn point up
        spawnPoint.y += heightCounter;
        blockCount += 1;
        //shrink the extra gap for the next platforms
        if (gapPadding.x > 0.3f)
            gapPadding.x -= 0.1f;

        // blockCount goes up by 2 per call, so from 0 with maxBlocks 5 three platforms spawn, at
        // counts 0, 2 and 4.
        blockCount += 1;

    }
}

using UnityEngine;

/// <summary>
/// Block lifecycle: state 0 rises into place, 1 is resting, 2 falls and fades, after which the
/// block goes back to the generator's pool.
/// </summary>
public class blockBehaviour : MonoBehaviour {
    
    public int state;
    public Material blockMaterial;
    public Material defaultMaterial;
    Material newMaterial;
    public GameObject Blockcore;

    float alpha = 1;
    /// <summary>
    /// Counts frames, not seconds; each frame of state 0 lifts the block by 1 unit.
    /// </summary>
    float timer = 10;
    float fallTimer = 3;

    void Start () {
        // colourControl may overwrite defaultMaterial later with the selected floor colour.
        defaultMaterial = blockMaterial;
        state = 0;
        // A private copy, so fading the alpha never changes the shared material asset.
        newMaterial = new Material(blockMaterial);
    }

    void Update () {
        if(state == 1 || state == 0) {                                                  //active or static state
            GetComponent<Renderer>().material = defaultMaterial;                        //set the material to the current selected
        }
        if(state == 2) {                                                                //state 2, dying
            // Holds for 3 frames after the player leaves before the block starts to drop.
            if(fallTimer > 0) {
                fallTimer--;
                return;                                                                 //while in certain time, dont do the following
            }
            GetComponent<Rigidbody>().useGravity = true;                                //turn on gravity for the block
            GetComponent<Rigidbody>().isKinematic = false;                              //turn kinematic off
            // Collisions are turned off so the falling block cannot trigger the ball again or push
            // it.
            GetComponent<Rigidbody>().detectCollisions = false;                         //turnoff block detection
            if(alpha > 0) {                                                             //if alpha of block is not fully using
                alpha -= 0.03f;                                                         //lower it
            }
            else {
                // At 0.03 per frame the fade from 1 takes about 34 frames before the block is
                // recycled.
                Kill();                                                                 //kill block when faded
            }

            Color alphaUpdate = defaultMaterial.color;
            newMaterial.color = new Color(alphaUpdate.r, alphaUpdate.g, alphaUpdate.b, alpha);
            GetComponent<Renderer>().material = newMaterial;                            //set the new fading material
        }
        if(state == 0) {                                                                //if state is 0, alive but higher than all other blocks
            if(timer > 0) {                                                             //if timer isnt done yet
                timer--;                                                                //decrease timer
                transform.Translate(0, 1, 0);                                           //move block inwards
            }
            else {
                state = 1;                                                              //state to active
            }
        }
    }

    void Kill() {
        // The lookup is by the object name "Blockcore" in the scene.
        generateNextTerrain blockCore = GameObject.Find("Blockcore").GetComponent<generateNextTerrain>();       //get blockcore, generator next terrain part
        // The block is not destroyed; it is queued for reuse by generateNextBlock.
        blockCore.BlockList.Add(gameObject);                                                                    //insert block into the queue collection for the terrain
        blockCore.onBlockDestroyed();						                                                    //call blockcore function that adds another block
    }

    public void ResetState() {
        state = 0;
        alpha = 1;
        // Reused blocks rise for 15 frames, matching the 15 unit drop they are placed at in
        // generateNextBlock.
        timer = 15;
        fallTimer = 3;
        GetComponent<Rigidbody>().useGravity = false;                                   //reset to default settings
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().detectCollisions = true;
    }
}

/*
 * Switches from the main camera to the fire camera, moves the spawn marker to the world origin,
 * and spawns the selected prefab there once the cooldown has run out.
 */
using UnityEngine;

public class AnimFireWorks :MonoBehaviour
{
    public GameObject[] createThis;
    public int selected = 0;
    public GameObject moveThis;
    public float cooldown = 0f;
    public float changeCooldown = 0f;
    public Camera main;
    public Camera fire;
    public Camera ui;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void startFire()
    {
        // Update is empty, so both cooldowns only count down while the caller keeps invoking
        // startFire each frame.
        if (cooldown > 0)
        {
            cooldown -= Time.deltaTime;
        }
        if(changeCooldown > 0)
        {
            changeCooldown -= Time.deltaTime;
        }
        main.gameObject.SetActive(false);
        fire.gameObject.SetActive(true);

        Vector3 spawnPos = new Vector3(0f,0f,0f);


        moveThis.transform.position  =  spawnPos;
        

        // A cooldown of 0.05 minus a frame time of 0.1 leaves -0.05, so the spawn happens on that
        // same call.
        if (cooldown <= 0)
        {
            // selected must be a valid index into createThis.
            Instantiate(createThis[selected], moveThis.transform.position, moveThis.transform.rotation);
            cooldown = 0.1f; 

        }
    }
}

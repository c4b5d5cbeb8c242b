/*
 * Handles a one-time delivery when the Player enters this trigger. One second later it hides the
 * main camera and bike and spawns GameManager's Gx prefab here. Two seconds after that it updates
 * GameManager's cleared count, timer and level check and plays the fade. A second later it removes
 * the spawned object, restores camera and bike, and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class destination : MonoBehaviour
{
    /// <summary>
    /// Kept so destroyer_prefab can re-enable the camera, since GameObject.Find skips inactive
    /// objects.
    /// </summary>
    private GameObject referenceCamera;
    // Set on the first entry, so a delivery counts once.
    private bool delivered;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player") && !delivered)
        {
            delivered = true;
            StartCoroutine(after_animation());
        }
    }

    IEnumerator after_animation()
    {
        yield return new WaitForSeconds(1f);

        prefab_intantiator();
        // Bookkeeping lands 3 s after entry, while the spawned object is still visible; cleanup
        // follows at 4 s.
        yield return new WaitForSeconds(2f);

        GameObject.Find("ScriptManager").GetComponent<GameManager>().destination_cleared++;
        GameObject.Find("ScriptManager").GetComponent<GameManager>().timer = 90f;
        GameObject.Find("ScriptManager").GetComponent<GameManager>().level_complete_checker();
        GameObject.Find("ScriptManager").GetComponent<GameManager>().panelfade.GetComponent<Animation>().Play();
    }

    void prefab_intantiator()
    {
        //put camera off
        referenceCamera = GameObject.Find("Main Camera");
        referenceCamera.SetActive(false);

        //bike off;
        GameObject.Find("ScriptManager").GetComponent<Main_Game_UI_Manager>().Bike.gameObject.SetActive(false);

        GameObject.Find("ScriptManager").GetComponent<GameManager>().pizaboy =
            Instantiate(GameObject.Find("ScriptManager").GetComponent<GameManager>().Gx, transform.position, transform.rotation);
        StartCoroutine(destroyer_prefab());
    }


    IEnumerator destroyer_prefab()
    {
        yield return new WaitForSeconds(3f);

        Destroy(GameObject.Find("ScriptManager").GetComponent<GameManager>().pizaboy);
        referenceCamera.SetActive(true);
        GameObject.Find("ScriptManager").GetComponent<Main_Game_UI_Manager>().Bike.gameObject.SetActive(true);
        // after_animation has already finished by now, so destroying this object cuts nothing
        // short.
        Destroy(this.gameObject);
    }


}

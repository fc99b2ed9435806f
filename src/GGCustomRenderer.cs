/*
 * Registers its GameObject with the GreedyGame agent under unitId, starting from defaultTexture.
 * It swaps the object's UITexture to a branded texture whenever the agent supplies one. The
 * registration is removed when the object is destroyed.
 */
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;

public class GGCustomRenderer : MonoBehaviour {

    private RawImage rawImage;
    public Texture defaultTexture;
    public string unitId;
    // Use this for initialization
    void Start () {
		
        GreedyGameAgent.Instance.registerGameObject(gameObject, defaultTexture as Texture2D, unitId, delegate (string unitID, Texture2D brandedTexture, bool isBrandedTexture) {

            // A null texture leaves the current one in place.
            if (brandedTexture != null)
            {
                gameObject.GetComponent<UITexture> ().mainTexture = brandedTexture;
            }
        });
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
    private void OnDestroy()
    {
        GreedyGameAgent.Instance.unregisterGameObject(this.gameObject);
    }
}

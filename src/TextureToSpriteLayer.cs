using UnityEngine;

/// <summary>
/// Sets the renderer's sorting layer and order once at start, so changes to the fields after Start
/// have no effect.
/// </summary>
public class TextureToSpriteLayer : MonoBehaviour
{
    public string desiredLayerName;
    public int desiredSortingOrder;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer> ().sortingLayerName = desiredLayerName;
        GetComponent<Renderer> ().sortingOrder = desiredSortingOrder;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Applies the saved bike and biker costume textures at start, using indices read from PlayerPrefs,
 * which default to 0 when unset. The same texture is assigned to the live, ragdoll and copy
 * renderers, so they all match.
 */
using UnityEngine;

public class playerCostume : MonoBehaviour
{
    public Texture[] bikeText;
    public Texture[] bikerText;
    public Renderer bikeRend;
    public Renderer ragDollBikeRend;
    public Renderer bikeCopyRend;
    public Renderer bikerRend;
    public Renderer ragDollBikerRend;
    public Renderer bikerCopyRend;

    int bikeTextNo;
    int bikerTextNo;
    void Start()
    {
        bikerTextNo = PlayerPrefs.GetInt("BikerCostume");
        bikeTextNo = PlayerPrefs.GetInt("BikeCostume");
        // Each index must be within its texture array, or the lookup throws before any renderer is
        // updated.
        bikerCopyRend.material.mainTexture = bikerText[bikerTextNo]; bikerRend.material.mainTexture = bikerText[bikerTextNo]; ragDollBikerRend.material.mainTexture = bikerText[bikerTextNo];
        bikeCopyRend.material.mainTexture = bikeText[bikeTextNo]; bikeRend.material.mainTexture = bikeText[bikeTextNo]; ragDollBikeRend.material.mainTexture = bikeText[bikeTextNo];
    }


    void Update()
    {

    }
}

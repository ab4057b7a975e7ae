/*
 * Cycles which of three bloom effects is enabled. Each call to dsfdsfdsf advances opt and enables
 * exactly one effect.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.CinematicEffects;

public class Optimizer : MonoBehaviour
{
    /// <summary>
    /// Starting at -1 makes the first call land on case 0; after that opt runs 0, 1, 2, 0, so the
    /// default branch is never taken.
    /// </summary>
    private int opt = -1;
    public BloomOptimized bloom_1;
    public BloomAndFlares bloom_2;
    public UnityStandardAssets.CinematicEffects.Bloom bloom_3;

    public void dsfdsfdsf()
    {
        opt++;
        if (opt > 2) opt = 0;
        switch (opt)
        {
            case 0:
                bloom_1.enabled = true;
                bloom_2.enabled = false;
                bloom_3.enabled = false;
                break;
            case 1:
                bloom_1.enabled = false;
                bloom_2.enabled = true;
                bloom_3.enabled = false;
                break;
            case 2:
                bloom_1.enabled = false;
                bloom_2.enabled = false;
                bloom_3.enabled = true;
                break;
            default:
                bloom_1.enabled = true;
                bloom_2.enabled = false;
                bloom_3.enabled = false;
                break;
        }
    }
    void Start() {
        
    }
    void Update() {

    }
}

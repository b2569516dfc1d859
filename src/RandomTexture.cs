/*
 * Holds inspector lists of renderers, textures and objects, plus a pool flag.
 */
using UnityEngine;
using System.Collections.Generic;
public class RandomTexture : MonoBehaviour
{
    public List<Renderer> renderers;
    public List<Texture> textures;
    public List<GameObject> activateObjects;
    public bool NonUsedInPool;
}

/*
 * Scrolls texture offsets on the renderer's material each frame, adding speed times frame time to
 * one offset shared by every listed texture property.
 */
using UnityEngine;

public class vAnimateUV : MonoBehaviour
{
    public Vector2 speed;
    public Renderer _renderer;
    private Vector2 offSet;
    public string[] textureParameters = new string[1] { "_MainTex" };
    void Update()
    {
        offSet.x += speed.x * Time.deltaTime;
        offSet.y += speed.y * Time.deltaTime;
        for (int i = 0; i < textureParameters.Length; i++)
            _renderer.material.SetTextureOffset(textureParameters[i], offSet);
    }
}

using UnityEngine;

public class fix_camera : MonoBehaviour
{
    public Camera camera;  //main camera obj.
    public float baseWidth = 1024;  //original width
    public float baseHeight = 768;  //original height
    public float baseOrthographicSize = 5;  //set your orthographicSize

    /// <summary>
    /// Widens the view on taller screens: 1080x1920 gives 1920/1080*1024/768*5 ≈ 11.85. It never
    /// drops below the base size.
    /// </summary>
    void Awake()
    {
        float fixedSize = ((float)Screen.height / Screen.width)  
            * baseWidth / baseHeight * baseOrthographicSize;
        camera.orthographicSize = Mathf.Max(fixedSize, baseOrthographicSize);
    }
}

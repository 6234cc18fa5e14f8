using UnityEngine;

/// <summary>
/// Lifts the camera and UI a fixed step after each board expansion so the larger board stays in
/// view.
/// </summary>
public class CameraMove : MonoBehaviour
{
    public GameObject ExCanv;
    public GameObject go_to_title_obj;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //カメラと拡張ボタンUI位置を引き上げるメソッド
    public void ShrinkBoard()
    {
        // Each object has its own ceiling; once above it, further expansions no longer move that
        // object.
        if(transform.position.y <= 40){
            transform.position += new Vector3(0, 1.8f, 0);
        }
        if(ExCanv.transform.position.y <= 28){
            ExCanv.transform.position += new Vector3(0,1.8f,0);
        }
        if(go_to_title_obj.transform.position.y <= 25)
        {
            go_to_title_obj.transform.position += new Vector3(0,1.8f,0);
        }
    }
}

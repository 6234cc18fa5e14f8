using UnityEngine;

/// <summary>
/// Skip-expansion button handler.
/// </summary>
public class ExpandNone : MonoBehaviour
{
    public MangerScript mangerScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //拡張対象が無いときにNoneボタンが押された時の処理
    public void ClickExpandNone()
    {
        // Acts only in states 3 or 4; passes 3 so the skip sound plays instead of the expand one.
        if(mangerScript.set_player == 3 || mangerScript.set_player == 4)
        {
            mangerScript.ExpansionNext(3);
        }
    }
}

/*
 * One board cell: a state of 0 hides it and any other value shows it. It places itself in the
 * world from grid coordinates and keeps its piece as child 0. A click on an empty cell is
 * forwarded to the manager's SetPiece with the cell's stored H and W.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour
{   
    protected int state;
    protected int H = 10;
    protected int W = 10;
    private PieceScript pieceScript;
    public MangerScript mangerScript;

    // Start is called before the first frame update
    void Start()
    {
        pieceScript = this.transform.GetChild(0).GetComponent<PieceScript>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeState(int new_state)
    {
       state = new_state;
       SetActiveObject();
    }
    public void SetActiveObject()
    {
        //状態によってアクティブか非アクティブを切り替える
       if(state == 0){
           this.gameObject.SetActive(false);
       }
       else{
           this.gameObject.SetActive(true);
       }  
    }
    //座標を変更するだけ
    public void ChangePosition(int h, int w){
        H = h;
        W = w;
    }

    //座標を変更して、なおかつその座標に移動する
    public void SetPosition(int h, int w){
        ChangePosition(h, w);
        // Grid to world is x=(W-10)-0.5 and z=(H-10)+1, so cell (10,10) lands at (-0.5,0,1) and
        // each index step moves one unit.
        this.gameObject.transform.position = new Vector3((W-10)*1f-0.5f,0,(H-10)*1f+1f);
        //駒も同時に動かす
        this.gameObject.transform.GetChild(0).gameObject.GetComponent<PieceScript>().SetPosition(h, w);
    }
    public void ChangePieceState(int state)
    {
        //参照が無くなった時参照し直す
        if(pieceScript == null)
        {
            // The manager calls this right after Instantiate, before Start has run, so the child
            // reference is fetched here while it is still null.
            pieceScript = this.transform.GetChild(0).GetComponent<PieceScript>();
        }
        pieceScript.ChangeState(state);
    }
    public int GetPieceState()
    {
        return this.pieceScript.state;
    }

    //マネージャスクリプトからSetPieceを呼ぶ
    public void SetPiece()
    {
        //駒の状態を見て0(駒がない状態)ならマネージャのSetPieceを呼ぶ
        if(this.pieceScript.state == 0)
        {
           this.mangerScript.SetPiece(this.H,this.W); 
        }
    }
}

/*
 * A piece on a cell: state 0 hides it, 1 colours it black and 2 colours it white; ChangeState
 * applies visibility, then colour.
 */
using UnityEngine;

public class PieceScript : MonoBehaviour
{
    public int state;
    protected Renderer my_renderer;
    private int H;
    private int W;
    
    // Start is called before the first frame update
    void Start()
    {
        my_renderer = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //未使用
    public void SetPiece()
    {
    }

    public void ChangeState(int new_state)
    {
        state = new_state;
        SetActiveObject();
        Change_Color();
    }
    
    public void SetActiveObject()
    {
        if(state == 0){
           this.gameObject.SetActive(false);
       }
       else{
           this.gameObject.SetActive(true);
       }  
    }

    public void Change_Color()
    {
        // ChangeState can run straight after Instantiate, before Start has filled the renderer, so
        // it is fetched here on demand.
        if(my_renderer == null)
        {
            my_renderer = gameObject.GetComponent<Renderer>();
        }
        // Other states leave the colour as it was; state 0 is already hidden.
        switch (this.state){
           case 1:
                my_renderer.material.color = Color.black;
            break; 
            case 2:
                my_renderer.material.color = Color.white;
            break;
        }
    }

    public void SetPosition(int h, int w)
    {
        H = h;
        W = w;
    }
}

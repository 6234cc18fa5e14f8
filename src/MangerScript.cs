/*
 * Runs a Reversi-style game on a 21x21 grid of cells, where only the inclusive rectangle
 * H_bottom..H_Upper by W_bottom..W_Upper is in play, 6x6 at start. A click on an empty cell
 * reaches SetPiece, whose eight recursive Search_ walkers flip bracketed opponent pieces and
 * update counts and points before the turn passes. When the mover's points reach
 * need_change_point, set_player becomes 3 or 4 until a button calls ExpansionU, D, L or R, or
 * ExpansionNext alone. ExpansionNext doubles the threshold, resets that player's points and passes
 * the turn. After each turn change, CheckCanSet and its side-effect-free Check_ walkers decide
 * whether to pass or end via EndMassage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MangerScript : MonoBehaviour
{   
    //list上にPrefabを生成してboxScriptを取ってきている
    private List<List<GameObject>> box_list = new List<List<GameObject>>();
    /// <summary>
    /// Index [h,w] matches box_list[h][w], 0..20 each; h follows world z and w follows world x
    /// through BoxScript.SetPosition.
    /// </summary>
    private BoxScript[,] boxScript = new BoxScript[21,21];
    
    public GameObject box_prefab;
    public GameObject go_to_title_obj;
    public GameObject canvas;
    public Text order_text;
    public GameObject end_canvas;
    public Text end_massage_text;
    public AudioClip sound1;
    public AudioClip sound2;
    public AudioClip sound3;
    public AudioSource audioSource;
    //盤面の大きさ
    private int H_bottom = 8;
    /// <summary>
    /// Bounds are inclusive, so 8..13 gives 6 rows and 6 columns at start; the expansion methods
    /// move one bound outward by one per call.
    /// </summary>
    private int H_Upper = 13;
    private int W_bottom = 8;
    private int W_Upper = 13;
    //1:black 2:white 3:拡張枠取り1 4:拡張枠取り2
    public int set_player = 1;
    /// <summary>
    /// Pieces on the board per colour, 2 each from the four starting pieces; each flip moves one
    /// from the opponent's count to the mover's.
    /// </summary>
    private int black_num = 2;
    private int white_num = 2;
    //拡張可能になる得点
    private int need_change_point = 10;
    /// <summary>
    /// Points rise only by placing and flipping, and ExpansionNext resets the chooser's points to
    /// 0; black starts at 0 and white at 2.
    /// </summary>
    private int black_point = 0;
    private int white_point = 2;
    //カメラと拡張Uiをきゅっと上に伸ばす命令をするCameraMoveのインスタンス
    public CameraMove cameraMove;
    
    public Text black_num_tx;
    public Text black_point_tx;
    public Text white_num_tx;
    public Text white_point_tx;

    // Start is called before the first frame update
    void Start()
    {
        set_player  = 1;
        // All 21x21 cells are created up front; cells outside the play rectangle stay hidden until
        // an expansion turns them on.
        for(int h = 0; h <= 20; h++)
        {
            //listの要素を増やす
            box_list.Add(new List<GameObject> {});
            for(int w = 0; w <= 20; w++)
            {
                //prefabを生成
                GameObject prefab_new = GameObject.Instantiate(box_prefab);
                box_list[h].Add(prefab_new);
                //プレハブからboxScriptを参照する
                boxScript[h,w] = box_list[h][w].GetComponent<BoxScript>();
                //参照できるようにMangerを登録する
                boxScript[h,w].mangerScript = this;
                // Positions the cell in the world and passes (h,w) on to its child piece too.
                boxScript[h,w].SetPosition(h, w);
                // Inside the initial 8..13 rectangle the cell is shown, and the four centre cells
                // get the diagonal start: black at (10,10) and (11,11), white at (10,11) and
                // (11,10).
                if(H_bottom <= h && h <= H_Upper && W_bottom <= w && w <= W_Upper)
                {
                    boxScript[h,w].ChangeState(1);
                    if(h ==10 && w == 10){
                        boxScript[h,w].ChangePieceState(1);
                    }else if(h ==11 && w == 11){
                        boxScript[h,w].ChangePieceState(1);
                    }else if(h ==10 && w == 11){
                        boxScript[h,w].ChangePieceState(2);
                    }else if(h ==11 && w == 10){
                        boxScript[h,w].ChangePieceState(2);
                    }else{
                        boxScript[h,w].ChangePieceState(0);
                    }
                }else{
                    // Both cell and piece are hidden here; the expansion methods later activate
                    // the cell GameObject directly while its piece stays at state 0.
                    boxScript[h,w].ChangeState(0);
                    boxScript[h,w].ChangePieceState(0);
                }
            }
        }
        // Shows the starting values: 2 pieces each, points 0/10 and 2/10.
        UpdateText();
    }

    // Update is called once per frame
    void Update()
    {
        //ESCキーが押されたらゲームを終了する処理
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /*
    駒がひっくり返る可能性をマネージャが判断して、可能性があればマネージャがbox毎にひっくり返す命令を出すと同時に
    、とりあえず、駒がひっくり返る可能性を判断した処理は関数内で残ってるので注意
    */ 
    //Uの方向を調べる処理
    private bool Search_U(int h, int w, int count)
    {
        //上限を定義
        if(h > H_Upper){
            // Stepping past the top bound of the play rectangle ends the ray with no bracket, so
            // nothing flips in this direction.
            return false;
        }
        //なにもないならfalse
        if(boxScript[h,w].GetPieceState() == 0){
            // An empty cell breaks the line before any own piece is reached, so nothing flips.
            return false;
        }else if(boxScript[h,w].GetPieceState() == this.set_player){
            //棋譜と獲得点数を上手く操作したいので、条件分けする
            if(count > 0){
                // An own piece reached after count opponent pieces: those count pieces move from
                // the opponent's tally to the mover's, and only the mover gains points. The placed
                // piece itself is added later in SetPiece.
                if(set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            // An own piece right next to the placed cell (count 0) brackets nothing.
            return false;
        }
        //再帰的に呼び出す処理 ひっくり返ったタイミングで、マネージャがbox毎にひっくり返す命令を出す
        if(Search_U(h+1,w,count+1)){
            // Flips happen while the recursion unwinds, so only cells between the placed cell and
            // the bracketing piece change. From the start, black at (9,11) calls
            // Search_U(10,11,0): white there, so it recurses to (11,11) with count 1, finds black,
            // adds 1 and returns true, and (10,11) turns black.
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }

    //以下他の方向も同じことを行っています。
    //D調べ
    private bool Search_D(int h, int w, int count)
    {
        // Same walk as Search_U, going downward and stopping below H_bottom.
        if(h < H_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        // From the start, black at (12,10) calls Search_D(11,10,0): white, then black at (10,10)
        // with count 1, so (11,10) is flipped.
        if(Search_D(h-1,w,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //R調べ
    private bool Search_R(int h, int w, int count)
    {
        // Rightward walk, bounded by W_Upper.
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        
        if(Search_R(h,w+1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //L調べ
    private bool Search_L(int h, int w, int count)
    {
        // Leftward walk, bounded by W_bottom.
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
       
        if(Search_L(h,w-1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //UR(右上斜め)調べ
    private bool Search_UR(int h, int w, int count)
    {
        // Diagonal walks check both bounds, since h and w both change on every step.
        if(h > H_Upper){
            return false;
        }
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        
        // Each step moves one row up and one column right.
        if(Search_UR(h+1,w+1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //UL(左上斜め)調べ
    private bool Search_UL(int h, int w, int count)
    {
        if(h > H_Upper){
            return false;
        }
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        if(Search_UL(h+1,w-1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //DR(右下斜め)調べ
    private bool Search_DR(int h, int w, int count)
    {
        // Down-right walk: h is bounded below and w above.
        if(h < H_bottom){
            return false;
        }
        
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        // Each step moves one row down and one column right.
        if(Search_DR(h-1,w+1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    //DL(左下斜め)調べ
    private bool Search_DL(int h, int w, int count)
    {
        if(h < H_bottom){
            return false;
        }
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                if(this.set_player == 1){
                    this.black_num += count;
                    this.white_num -= count;
                    this.black_point += count;
                }else{
                    this.black_num -= count;
                    this.white_num += count;
                    this.white_point += count;
                }
                    return true;
                }
            return false;
        }
        if(Search_DL(h-1,w-1,count+1)){
            boxScript[h,w].ChangePieceState(this.set_player);
            return true;
        }
        return false;
    }
    /*以上の8方向を調べる処理を１つでも通れば、駒をおけるようになる処理
    １方向でも、おける処理を通ったら、通った処理の中でひっくり返す命令を出すように設計しています。
    */ 
    public int SetPiece(int h, int w)
    {   
        // During an expansion choice (3 or 4), and for 0, a move is refused with -1 and nothing
        // changes.
        if(this.set_player == 3)
        {
            return -1;
        }
        if(this.set_player == 4)
        {
            return -1;
        }
        // After EndMassage, set_player is -1, which no piece state equals, so every walker returns
        // false and the call returns 0.
        if(this.set_player == 0){
            return -1;
        }
        //1つでも通ったらtrue
        bool succeed = false;
        // Every direction is tried even after one succeeds, so all bracketed lines flip in the
        // same move; the eight rays share no cell, so their order does not change the result. The
        // target cell is not checked here, and BoxScript.SetPiece calls this only when its piece
        // state is 0.
        if(Search_U(h+1,w,0)){
            succeed = true;
        }
        if(Search_D(h-1,w,0)){
            succeed = true;
        }
        if(Search_R(h,w+1,0)){
            succeed = true;
        }
        if(Search_L(h,w-1,0)){
            succeed = true;
        }
        if(Search_UR(h+1,w+1,0)){
            succeed = true;
        }
        if(Search_UL(h+1,w-1,0)){
            succeed = true;
        }
        if(Search_DR(h-1,w+1,0)){
            succeed = true;
        }
        if(Search_DL(h-1,w-1,0)){
            succeed = true;
        }
        //８方向どこか１回でも通ったか調べる処理
        if(succeed){
            // Placement sound, played only for a legal move.
            audioSource.PlayOneShot(sound1);
            //自分の場所を引数を代入して、駒を置く
            boxScript[h,w].ChangePieceState(set_player);
            // The placed piece adds one to the mover's count and points on top of the flips. With
            // black at (12,10) from the start: black_num 2+1+1=4, white_num 1, black_point
            // 0+1+1=2.
            if(set_player == 1){
                black_num += 1;
                black_point += 1;
                // At the threshold the same player gets an expansion choice instead of passing the
                // turn. It returns 2 before the pass and full-board checks below, and
                // ExpansionNext does the pass check later.
                if(black_point >= need_change_point)
                {
                    set_player = 3;
                    canvas.SetActive(true);
                    order_text.text = "Player1の人はどう拡張するかを選択して下さい。";
                    UpdateText();
                    return 2;
                }else{
                    set_player = 2;
                    order_text.text = "Player2のターンです。";
                }
            }else{
                white_num += 1;
                white_point += 1;
                // White's threshold works the same way with set_player 4.
                if(white_point >= need_change_point)
                {
                    set_player = 4;
                    canvas.SetActive(true);
                    order_text.text = "Player2の人はどう拡張するかを選択して下さい。";
                    UpdateText();
                    return 2;
                }else{
                    set_player = 1;
                    order_text.text = "Player1のターンです。";
                }
            }
            UpdateText();
            //置いた後に置く場所がなくなった時の処理
            if(!CheckCanSet()){
                if(set_player == 1)
                {
                    order_text.text = "Player2のターンです。(Player1の置く場所がありませんでした。)";
                    set_player = 2;
                }else if(set_player == 2)
                {
                    order_text.text = "Player1のターンです。(Player2の置く場所がありませんでした。)";
                    set_player = 1;
                }
                if(!CheckCanSet()){
                    order_text.text = "両Playerとも置く場所がなくなりました。";
                    EndMassage();
                }
                UpdateText();
            }
            //全てが置いた駒で埋まった時の処理
            if((H_Upper - H_bottom + 1)*(W_Upper - W_bottom + 1) == white_num + black_num)
            {
                // The play area is (H_Upper-H_bottom+1)*(W_Upper-W_bottom+1), 36 at start; when
                // both counts together equal it, no empty cell is left.
                EndMassage();
            }
            UpdateText();
        }
        else
        {
            // No ray bracketed anything: the board, counts and turn stay as they were.
            return 0;
        }
        // 1 means a normal move whose turn change is complete.
        return 1;
    }
    //SetPieceメソッドを判定できるかどうかをチェック
    private bool Check_U(int h, int w, int count)
    {
        // Same walk as Search_U without flipping or counting, so CheckCanSet can test moves
        // without changing the board.
        if(h > H_Upper){
            return false;
        }
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }else if(boxScript[h,w].GetPieceState() == this.set_player){
            // True only when at least one opponent piece lies between, as in Search_U.
            if(count > 0){
                    return true;
                }
            return false;
        }
        if(Check_U(h+1,w,count+1)){
            return true;
        }
        return false;
    }
    private bool Check_D(int h, int w, int count)
    {
        // The remaining Check_ walkers mirror the matching Search_ methods in direction and
        // bounds.
        if(h < H_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        if(Check_D(h-1,w,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_R(int h, int w, int count)
    {
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        
        if(Check_R(h,w+1,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_L(int h, int w, int count)
    {
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
       
        if(Check_L(h,w-1,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_UR(int h, int w, int count)
    {
        if(h > H_Upper){
            return false;
        }
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        
        if(Check_UR(h+1,w+1,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_UL(int h, int w, int count)
    {
        if(h > H_Upper){
            return false;
        }
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        if(Check_UL(h+1,w-1,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_DR(int h, int w, int count)
    {
        if(h < H_bottom){
            return false;
        }
        
        if(w > W_Upper){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        if(Check_DR(h-1,w+1,count+1)){
            return true;
        }
        return false;
    }
    
    private bool Check_DL(int h, int w, int count)
    {
        if(h < H_bottom){
            return false;
        }
        if(w < W_bottom){
            return false;
        }
        
        if(boxScript[h,w].GetPieceState() == 0){
            return false;
        }
        else if(boxScript[h,w].GetPieceState() == this.set_player){
            if(count > 0){
                    return true;
                }
            return false;
        }
        if(Check_DL(h-1,w-1,count+1)){
            return true;
        }
        return false;
    }
    //SetPieceを呼び出す事ができるか判定する
    private bool CheckCanSet()
    {
        // Scans only the play rectangle and returns at the first empty cell with any bracketing
        // ray; the answer is for whoever set_player names at the call.
        for(int h = H_bottom; h <= H_Upper; h++)
        {
            for(int w = W_bottom; w <= W_Upper; w++)
            {
                // Occupied cells are skipped because a piece only goes on an empty cell.
                if(boxScript[h,w].GetPieceState() == 0)
                {
                    if(Check_U(h+1,w,0)){
                        return true;
                    }
                    if(Check_D(h-1,w,0)){
                        return true;
                    }
                    if(Check_R(h,w+1,0)){
                        return true;
                    }
                    if(Check_L(h,w-1,0)){
                        return true;
                    }
                    if(Check_UR(h+1,w+1,0)){
                        return true;
                    }
                    if(Check_UL(h+1,w-1,0)){
                        return true;
                    }
                    if(Check_DR(h-1,w+1,0)){
                        return true;
                    }
                    if(Check_DL(h-1,w-1,0)){
                        return true;
                    }
                }

            }
        }
        // No empty cell has a move, which includes a rectangle with no empty cell at all.
        return false;
    }
    //得点や駒数を表示するUI更新
    private void UpdateText()
    {
        this.black_num_tx.text =  this.black_num.ToString();
        this.white_num_tx.text =  this.white_num.ToString();
        // Points are shown against the current threshold, such as 2/10, or 2/20 after one
        // expansion.
        this.black_point_tx.text =  this.black_point.ToString() + "/" + need_change_point.ToString();
        this.white_point_tx.text =  this.white_point.ToString() + "/" + need_change_point.ToString();
    }

    //UボタンがクリックされたときにUpderUをする
    public void ExpansionU()
    {
        // The new row is the incremented H_Upper and spans the current columns; its cells were
        // hidden in Start with empty pieces, so they join as empty squares.
        H_Upper++;
        for(int w = W_bottom; w <= W_Upper; w++){
            // The GameObject is activated directly, so BoxScript.state keeps its 0.
            box_list[H_Upper][w].SetActive(true);
        }
        cameraMove.ShrinkBoard();
        ExpansionNext(2);
    }

    //DボタンがクリックされたときにUpderDをする
    public void ExpansionD()
    {
        // The bound moves first so that the loop activates the new row below the old bottom.
        H_bottom--;
        for(int w = W_bottom; w <= W_Upper; w++){
            box_list[H_bottom][w].SetActive(true);
        }
        cameraMove.ShrinkBoard();
        ExpansionNext(2);
    }
    
    //RボタンがクリックされたときにUpderRをする
    public void ExpansionR()
    {
        // The new column spans the current rows, including any added by earlier expansions.
        W_Upper++;
        for(int h = H_bottom; h <= H_Upper; h++){
            box_list[h][W_Upper].gameObject.SetActive(true);
        }
        cameraMove.ShrinkBoard();
        ExpansionNext(2);
    }

    //LボタンがクリックされたときにUpderLをする
    public void ExpansionL()
    {
        // The same for a new column to the left of the old W_bottom.
        W_bottom--;
        for(int h = H_bottom; h <= H_Upper; h++){
            box_list[h][W_bottom].SetActive(true);
        }
        cameraMove.ShrinkBoard();
        ExpansionNext(2);
    }

    //Expansion全てに対応したEXメソッドを実行した後に更新する処理
    public int ExpansionNext(int sound)
    {
        //音を鳴らす
        if(sound == 2)
        {
            // 2 comes from the four expansion methods and 3 from the None button; any other value
            // plays nothing.
            audioSource.PlayOneShot(sound2);
        }
        if(sound == 3)
        {
            audioSource.PlayOneShot(sound3);
        }
        canvas.SetActive(false);
        //EXのたびに倍になっていく
        need_change_point *= 2;
        // The threshold doubles on every call, None included: 10, 20, 40. The chooser's points
        // restart at 0 and the turn goes to the other player: 3 leads to white's turn, and any
        // other value to black's.
        if(set_player == 3)
        {
            black_point = 0;
            set_player = 2;
            order_text.text = "Player2のターンです。";
        }else{
            white_point = 0;
            set_player = 1;
            order_text.text = "Player1のターンです。";
        }
        UpdateText();
        //EX後に置ける場所がない時の処理
        if(!CheckCanSet()){
            // SetPiece returned early on reaching the threshold, so the pass-or-end check for the
            // next player is done here.
            if(set_player == 1)
            {
                order_text.text = "Player2のターンです。(Player1の置く場所がありませんでした。)";
                set_player = 2;
            }else if(set_player == 2)
            {
                order_text.text = "Player1のターンです。(Player2の置く場所がありませんでした。)";
                set_player = 1;
            }
            // Neither player can move after the pass, so the game ends.
            if(!CheckCanSet()){
                    order_text.text = "両Playerとも置く場所がなくなりました。";
                    EndMassage();
                }
            UpdateText();
        }
        // Always 0; ExpandNone ignores the value.
        return 0;
    }
    //ゲーム終了時にタイトルに戻るボタンが出てくる処理＆ゲーム終了時のEndMassage処理＆set_playerに-1を代入して駒を置けなくする処理
    public void EndMassage()
    {
        // Shows the title button and result panel. Setting -1 makes later SetPiece calls return 0,
        // and the expansion buttons act only on 3 or 4.
        go_to_title_obj.SetActive(true);
        end_canvas.SetActive(true);
        set_player = -1;
        end_massage_text.text = "Black:";
        end_massage_text.text += black_num.ToString();
        end_massage_text.text += "  White:";
        end_massage_text.text += white_num;
        // The winner is decided by pieces on the board, not by points.
        if(black_num > white_num)
        {
            end_massage_text.text += "  Player1 Win!";
        }else if(black_num < white_num)
        {
            end_massage_text.text += " Player2Win";
        }else{
            end_massage_text.text += " Draw!";
        }
    }

}

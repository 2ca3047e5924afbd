/*
 * Drives one row of the piece exchange list: it shows a piece's icon, name sprite, owned count,
 * the count needed for one exchange and a clipped progress bar, and passes taps to its owner
 * through chooseOnePieceEvent. InitPieceBtn must be called before the row is used. Its first call
 * sets the button camera and fills the icon, name and needed count; every call refreshes the owned
 * count and the bar.
 */
using UnityEngine;

public class pieceBtnInPieceExchangeMenu : MonoBehaviour
{
	public GameObject pieceIcoObj;
	public GameObject nameObj;
	public GameObject pieceNumsObj;
	public GameObject fullPieceNumsObj;
	public GameObject percentObj;
	public GameObject exchangeBtnObj;
	public Camera btnAnchorCamera;
	
	/// <summary>
	/// Set by the first InitPieceBtn call, so the camera, icon, name and needed count are filled
	/// only once; later calls, even with another piece type, only refresh the owned count and bar.
	/// </summary>
	public bool hasInitSign;
	
	int pieceType;
	
	
	public delegate void chooseOnePieceHandleEvent(int selfPieceKind);
    public event chooseOnePieceHandleEvent chooseOnePieceEvent;
	
	int theNeedExchangeNums;
	public void InitPieceBtn(int thePieceType){
		pieceType = thePieceType;
		
		if(hasInitSign == false){
			hasInitSign = true;
			
			if(btnAnchorCamera != null){
				exchangeBtnObj.GetComponent< tk2dButton >().viewCamera = btnAnchorCamera;
			}
			InitPieceIco();
		}
		
		InitPieceNums();
	}
	
	void InitPieceIco(){
		string thePieceIcoName =  GameDate.GetOneExchangePieceIcoName(pieceType);
		pieceIcoObj.GetComponent< tk2dSprite >().spriteId = 
			pieceIcoObj.GetComponent< tk2dSprite >().GetSpriteIdByName (thePieceIcoName);
		
		string thePieceSptName = GameDate.GetOneExchangePieceChineseSptName(pieceType);
		nameObj.GetComponent< tk2dSprite >().spriteId = nameObj.GetComponent< tk2dSprite >().GetSpriteIdByName(thePieceSptName);

        theNeedExchangeNums = GameDate.GetOnePieceNeedNumsToExchangeOneProp(pieceType);
        theNeedExchangeNums = CheckIsYfNumMoreThanAllowShowNum(theNeedExchangeNums);

		fullPieceNumsObj.GetComponent< numsDsp >().SetNumsArrFromHighToLow (theNeedExchangeNums);
	}
	
	void InitPieceNums(){
		int pieceLeftNums = GameDate.GetOneExchangePieceNum(pieceType);
        pieceLeftNums = CheckIsYfNumMoreThanAllowShowNum(pieceLeftNums);
        
        pieceNumsObj.GetComponent<numsDsp>().SetNumsArr(pieceLeftNums);
		// Integer math rounds down to whole tenths before scaling: 7 owned of 20 needed gives 70 /
		// 20 = 3, so 0.3. The divisor is the needed count that InitPieceIco stored on the first
		// call.
		float percent = pieceLeftNums * 10 / theNeedExchangeNums * 0.1f;
		percent = percent > 1.0f ? 1.0f : percent;
		
		if(percent < 1){
			// The clip rect's width is the fraction of the bar sprite left visible.
			percentObj.GetComponent< tk2dClippedSprite >().ClipRect = new Rect(0,0,percent,1);
		}
		else{
			percentObj.GetComponent< tk2dClippedSprite >().ClipRect = new Rect(0,0,1f,1);
		}
	}

    /// <summary>
    /// Caps a count at GameDate.YangFenMaxLimitNum for display: anything above the limit returns
    /// the limit, anything else returns unchanged.
    /// </summary>
    int CheckIsYfNumMoreThanAllowShowNum(int theCheckYfNum)
    {
        int theNeedShowYfNum = theCheckYfNum > GameDate.YangFenMaxLimitNum ? GameDate.YangFenMaxLimitNum : theCheckYfNum;
        theCheckYfNum = theNeedShowYfNum;
        return theNeedShowYfNum;
    }
	
	void PieceBtnPress(){
		// Reports this row's piece type to whoever subscribed.
		chooseOnePieceEvent(pieceType);
	}
}

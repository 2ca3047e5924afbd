/*
 * Runs the game's step-by-step tutorial, showing lessons one after another on a small or a big
 * teaching board. On Start it hides both boards and the grey background. It then uses the current
 * level index to pick a lesson group, and subscribes that group's first unfinished lesson to
 * TargetManage's EndPlay event. Each DisplayTeach method turns a board on and hands the board a
 * matching End method as its finish callback. Each End method records progress in TeachForPlay,
 * hides the board and opens the next lesson: directly, after an Invoke delay behind the grey
 * background, or by subscribing to another manager's event. The public PlayTeach and DisplayTeach
 * methods let lessons start from outside this class.
 */
using UnityEngine;

/// <summary>
/// 教学板管理
/// </summary>
public class TeachManage : MonoBehaviour {
	
	//教学板（小）
	public GameObject TeachBoardSmall;
	//教学板（大）
	public GameObject TeachBoardBig;
	
	//主影灰色背景
	public GameObject mainBlackBG;

	//所有教学是否结束
	private bool allTeachOver = false;
	
	
	#region  初始化单例类
	
	/// <summary>
	/// Set by the constructor, so Instance returns the most recently constructed TeachManage and
	/// stays null until one is created.
	/// </summary>
	private static TeachManage inst = null;
	
	private TeachManage() { 
		inst = this;
	}
	
	public static TeachManage Instance {
		
		get {
			return inst;
		}
		
	}
	
	#endregion
	
	/// <summary>
	/// 初始化
	/// </summary>
	void Start(){
		
		//关闭主界面灰色背景
		mainBlackBG.SetActive(false);
		
		//关闭教学板
		TeachBoardSmall.SetActive(false);
		// Both boards and the background start hidden, so only a lesson's Display method turns
		// them on.
		TeachBoardBig.SetActive(false);
		
		//检测所有教学
		CheckAllTeach();
	}
	
	
	/// <summary>
	/// 当销毁是时清除动画
	/// </summary>
	public void OnDestroy(){
		// DOTween.Clear kills every active tween in DOTween, not only the ones the teaching boards
		// started, so any animation elsewhere also stops when this object is destroyed.
		DG.Tweening.DOTween.Clear();
	}
	
	
	
	#region  播放教学
	
	
	/// <summary>
	/// 检测教学，显示教学
	/// </summary>
	void CheckAllTeach(){		
		
		// Reads the level index from GridsManage, so that singleton must already be set when Start
		// runs. Only levels 1 to 8, 15, 27 and 33 queue a lesson here; level 14 and every other
		// index queue nothing.
		if(allTeachOver == false){
			switch(GridsManage.Instance.levelIndex){
				case 1:
					PlayTeach01();
					break;
				case 2:
					PlayTeach02();
					break;
				case 3:
					PlayTeach03();
					break;
				case 4:
					PlayTeach04();
					break;
				case 5:
					PlayTeach05();
					break;
				case 6:
					PlayTeach06();
					break;
				case 7:
					PlayTeach07();
					break;
				case 8:
					PlayTeach08();
					break;
				case 14:
					break;
				case 15:
					PlayTeach15();
					break;
				case 27:
					PlayTeach27();
					break;
				case 33:
					PlayTeach33();
					break;
					
			}
		}
	}
	
	
	/// <summary>
	/// Each of these methods checks its lessons in order, subscribes only the first unfinished one
	/// to EndPlay, and returns; the End callbacks carry the rest of the chain. Example: if lessons
	/// 02 and 03 are recorded complete but 04 is not, DisplayTeach04 is subscribed, and once
	/// EndPlay fires, lessons 04, 05 and 06 play in turn.
	/// </summary>
	void PlayTeach01(){
		
		if(!TeachForPlay.IsPT02Complete()){
			// The lesson does not start here; it starts only when TargetManage raises EndPlay.
			TargetManage.Instance.EndPlay += DisplayTeach02;
			return;
		}
		if(!TeachForPlay.IsPT03Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach03;
			return;
		}
		if(!TeachForPlay.IsPT04Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach04;
			return;
		}
		if(!TeachForPlay.IsPT05Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach05;
			return;
		}
		if(!TeachForPlay.IsPT06Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach06;
			return;
		}
		
	}
	
	
	void PlayTeach02(){
		
		if(!TeachForPlay.IsPT09Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach09;
			return;
		}
		if(!TeachForPlay.IsPT10Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach10;
			return;
		}
		if(!TeachForPlay.IsPT11Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach11;
			return;
		}
		
	}
	
	
	void PlayTeach03(){
		
		// Lessons 14 to 18 share one completion flag, which is set only when lesson 18 ends. If
		// the chain stops partway, the whole group is queued again on the next visit to level 3.
		if(!TeachForPlay.IsPT14_18Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach14;
			return;
		}
		
	}
	
	
	void PlayTeach04(){
		
		if(!TeachForPlay.IsPT30Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach30;
			return;
		}
		if(!TeachForPlay.IsPT31Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach31;
			return;
		}
		
	}
	
	
	void PlayTeach05(){
		
		if(!TeachForPlay.IsPT83Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach83;
			return;
		}
		
	}
	
	
	void PlayTeach06(){
		
		if(!TeachForPlay.IsPT36Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach36;
			return;
		}
		if(!TeachForPlay.IsPT37Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach37;
			return;
		}
		if(!TeachForPlay.IsPT38Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach38;
			return;
		}
		if(!TeachForPlay.IsPT39Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach39;
			return;
		}
		
	}
	
	
	void PlayTeach07(){
		
		// Lessons 72 to 77 are played by a single board call and recorded under one flag.
		if(!TeachForPlay.IsPT72_77Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach72;
			return;
		}
		
	}
	
	
	void PlayTeach08(){
		
		if(!TeachForPlay.IsPT44Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach44;
			return;
		}
		if(!TeachForPlay.IsPT45Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach45;
			return;
		}
		if(!TeachForPlay.IsPT46Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach46;
			return;
		}
		if(!TeachForPlay.IsPT47Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach47;
			return;
		}
		
	}
	
	
	void PlayTeach14(){
		
		if(!TeachForPlay.IsPT93Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach93;
			return;
		}
		
	}
	
	
	void PlayTeach15(){
		
		if(!TeachForPlay.IsPT85Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach85;
			return;
		}
		
	}
	
	
	void PlayTeach27(){
		
		if(!TeachForPlay.IsPT84Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach84;
			return;
		}
		
	}
	
	
	void PlayTeach33(){
		
		if(!TeachForPlay.IsPT88Complete()){
			TargetManage.Instance.EndPlay += DisplayTeach88;
			return;
		}
		
	}
	
	
	
	/// <summary>
	/// Unlike the level-start lessons, these public entry points show their lesson at once instead
	/// of waiting for EndPlay. This one and PlayTeach52 also require a specific level index: 3 and
	/// 8.
	/// </summary>
	public void PlayTeach19(){
		
		
		if((!allTeachOver) && GridsManage.Instance.levelIndex == 3 && !TeachForPlay.IsPT19Complete()){
			DisplayTeach19();
		}
		
	}
	
	public void PlayTeach52(){
		
		
		if((!allTeachOver) && GridsManage.Instance.levelIndex == 8 && !TeachForPlay.IsPT52Complete()){
			DisplayTeach52();
			return;
		}
		
	}
	
	public void PlayTeach63(){

		// No level check here, so lessons 63 to 66 can start on any level until their flag is set.
		if((!allTeachOver) && !TeachForPlay.IsPT63_66Complete()){
			DisplayTeach63_66();
			return;
		}
		
	}

	public void PlayTeach78_79(){
		if((!allTeachOver) && !TeachForPlay.IsPT78_79Complete()){
			DisplayTeach78_79();
			return;
		}

	}


	/// <summary>
	/// Returns true only when it actually started lesson 80, so the caller can tell whether the
	/// tutorial took over. Returns false when teaching is over or the lesson is already recorded.
	/// </summary>
	public bool PlayTeach80(){
		if((!allTeachOver) && !TeachForPlay.IsPT80Complete()){
			DisplayTeach80();
			return true;
		}
		return false;
	}
	#endregion
	
	
	
	#region  播放教学方法
	
	//02-06
	void DisplayTeach02(){ 
		TeachBoardSmall.SetActive(true);
		// Play02 is given EndTeach02, and that callback is what records this lesson and queues the
		// next one.
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play02(EndTeach02);
	}
	void EndTeach02(){
		TeachForPlay.PT02Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		// The grey background stays up during the delay, and the next Display method hides it.
		// Invoke finds the method by name, so this string must match the method name exactly or
		// the chain stops.
		Invoke("DisplayTeach03", 2f);
	}
	
	void DisplayTeach03(){ 
		mainBlackBG.SetActive(false);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play03(EndTeach03);
	}
	void EndTeach03(){
		TeachForPlay.PT03Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach04", 2f);
	}
	void DisplayTeach04(){ 
		mainBlackBG.SetActive(false);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play04(EndTeach04);
	}
	void EndTeach04(){
		TeachForPlay.PT04Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach05", 2f);
	}
	
	void DisplayTeach05(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play05(EndTeach05);
	}
	void EndTeach05(){
		TeachForPlay.PT05Complete();
		TeachBoardBig.SetActive(false);
		DisplayTeach06();
	}
	
	
	void DisplayTeach06(){ 
		// Unlike most lessons, lesson 06 shows the grey background together with its board;
		// EndTeach06 hides it again.
		mainBlackBG.SetActive(true);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play06(EndTeach06);
	}
	void EndTeach06(){
		mainBlackBG.SetActive(false);
		TeachForPlay.PT06Complete();
		TeachBoardSmall.SetActive(false);
		// After the last lesson of the level-1 group, the level as a whole is also recorded
		// complete.
		TeachForPlay.Level01Complete();
	}
	
	
	//09-11
	void DisplayTeach09(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play09(EndTeach09);
	}
	void EndTeach09(){
		TeachForPlay.PT09Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach10", 3.5f);
	}
	
	void DisplayTeach10(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play10(EndTeach10);
	}
	void EndTeach10(){
		TeachForPlay.PT10Complete();
		TeachBoardBig.SetActive(false);
		DisplayTeach11();
	}
	
	void DisplayTeach11(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play11(EndTeach11);
	}
	void EndTeach11(){
		TeachForPlay.PT11Complete();
		TeachBoardSmall.SetActive(false);
		TeachForPlay.Level02Complete();
	}
	
	
	//14-18
	void DisplayTeach14(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play14(EndTeach14);
	}
	void EndTeach14(){
		TeachBoardSmall.SetActive(false);
		DisplayTeach15();
	}
	
	void DisplayTeach15(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play15(EndTeach15);
	}
	void EndTeach15(){
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach16", 3f);
	}
	
	void DisplayTeach16(){ 
		mainBlackBG.SetActive(false);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play16(EndTeach16);
	}
	void EndTeach16(){
		TeachBoardSmall.SetActive(false);
		DisplayTeach17();
	}
	
	void DisplayTeach17(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play17(EndTeach17);
	}
	void EndTeach17(){
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach18", 2f);
	}
	
	void DisplayTeach18(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play18(EndTeach18);
	}
	void EndTeach18(){
		// The 14 to 18 group is recorded only here; EndTeach14 to EndTeach17 save nothing.
		TeachForPlay.PT14_18Complete();
		TeachBoardBig.SetActive(false);
	}
	
	
	//19
	void DisplayTeach19(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play19(EndTeach19);
		// EndTeach19 is wired both as the board callback and to the win board's close button, so
		// closing the win board also ends the lesson and records level 3.
		WinBoard.Instance.CloseButtonPressEvent += EndTeach19;
	}
	void EndTeach19(){
		TeachForPlay.PT19Complete();
		TeachBoardSmall.SetActive(false);
		TeachForPlay.Level03Complete();
	}
	
	
	//30-31
	void DisplayTeach30(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play30(EndTeach30);
	}
	void EndTeach30(){
		TeachForPlay.PT30Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach31", 5f);
	}
	void DisplayTeach31(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play31(EndTeach31);
	}
	void EndTeach31(){
		TeachForPlay.PT31Complete();
		TeachBoardBig.SetActive(false);
		TeachForPlay.Level04Complete();
	}
	
	
	//36-39
	void DisplayTeach36(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play36(EndTeach36);
	}
	void EndTeach36(){
		TeachForPlay.PT36Complete();
		TeachBoardSmall.SetActive(false);
		DisplayTeach37();
	}
	void DisplayTeach37(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play37(EndTeach37);
	}
	void EndTeach37(){
		TeachForPlay.PT37Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach38", 2f);
	}
	void DisplayTeach38(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play38(EndTeach38);
	}
	void EndTeach38(){
		TeachForPlay.PT38Complete();
		TeachBoardBig.SetActive(false);
		DisplayTeach39();
	}
	void DisplayTeach39(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play39(EndTeach39);
	}
	void EndTeach39(){
		TeachForPlay.PT39Complete();
		TeachBoardSmall.SetActive(false);
		TeachForPlay.Level06Complete();
	}
	
	
	//44-45 46-47
	void DisplayTeach44(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play44(EndTeach44);
	}
	void EndTeach44(){
		TeachForPlay.PT44Complete();
		TeachBoardSmall.SetActive(false);
		DisplayTeach45();
	}
	void DisplayTeach45(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play45(EndTeach45);
	}
	void EndTeach45(){
		TeachForPlay.PT45Complete();
		TeachBoardSmall.SetActive(false);
		DisplayTeach46();
	}
	void DisplayTeach46(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play46(EndTeach46);
	}
	void EndTeach46(){
		TeachForPlay.PT46Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach47", 3f);
	}
	void DisplayTeach47(){ 
		mainBlackBG.SetActive(false);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play47(EndTeach47);
	}
	void EndTeach47(){
		TeachForPlay.PT47Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach48", 3f);
	}
	void DisplayTeach48(){ 
		mainBlackBG.SetActive(false);
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play48(EndTeach48);
	}
	void EndTeach48(){
		TeachForPlay.PT48Complete();
		TeachBoardSmall.SetActive(false);
		mainBlackBG.SetActive(true);
		Invoke("DisplayTeach49", 2f);
	}
	void DisplayTeach49(){ 
		mainBlackBG.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play49(EndTeach49);
	}
	void EndTeach49(){
		TeachForPlay.PT49Complete();
		TeachBoardBig.SetActive(false);
		DisplayTeach50();
	}
	void DisplayTeach50(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play50(EndTeach50);
	}
	void EndTeach50(){
		TeachForPlay.PT50Complete();
		TeachBoardSmall.SetActive(false);
		// Lesson 51 does not follow straight away; it starts only when JInnangManage raises
		// Teach51Event.
		JInnangManage.Instance.Teach51Event += DisplayTeach51;
	}
	void DisplayTeach51(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play51(EndTeach51);
	}
	void EndTeach51(){
		TeachForPlay.PT51Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	//52
	void DisplayTeach52(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play52(EndTeach52);
		// Same wiring as lesson 19: the win board's close button also ends this lesson and records
		// level 8.
		WinBoard.Instance.CloseButtonPressEvent += EndTeach52;
	}
	void EndTeach52(){
		TeachForPlay.PT52Complete();
		TeachBoardSmall.SetActive(false);
		TeachForPlay.Level08Complete();
	}
	
	
	//63-66
	void DisplayTeach63_66() {
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play63(EndTeach63_66);
		// Hero and bomb tasks in progress are cancelled while lessons 63 to 66 are shown;
		// EndTeach63_66 re-enables the hero afterwards.
		HeroManage.Instance.CancelTask();
		BombTool.Instance.CancelTask();
	}
	
	void EndTeach63_66(){
		TeachForPlay.PT63_66Complete();
		TeachBoardSmall.SetActive(false);
		
		HeroManage.Instance.EnableHero();
	}
	
	
	//67
	public void DisplayTeach67(){ 
		// Public, with no completion or allTeachOver check, so each call shows lesson 67 again; it
		// then leads straight into lesson 68.
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play67(EndTeach67);
	}
	void EndTeach67(){
		TeachForPlay.PT67Complete();
		TeachBoardSmall.SetActive(false);
		DisplayTeach68();
	}
	
	
	//68-71
	void DisplayTeach68(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play68(EndTeach68);
	}
	void EndTeach68(){
		TeachForPlay.PT68Complete();
		TeachBoardSmall.SetActive(false);
		// Lesson 70 starts only when NightManage raises Teach70Event, not directly after lesson
		// 68.
		NightManage.Instance.Teach70Event += DisplayTeach70;
	}
	void DisplayTeach70(){ 
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play70(EndTeach70);
	}
	void EndTeach70(){
		TeachForPlay.PT70Complete();
		TeachBoardBig.SetActive(false);
		DisplayTeach71();
	}
	void DisplayTeach71(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play71(EndTeach71);
	}
	void EndTeach71(){
		TeachForPlay.PT71Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	//72-77
	void DisplayTeach72(){ 
		TeachBoardSmall.SetActive(true);
		// The board is given EndTeach77 as its callback, so this one Play72 call covers the whole
		// 72 to 77 group.
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play72(EndTeach77);
	}
	void EndTeach77(){
		TeachForPlay.PT72_77Complete();
		TeachBoardSmall.SetActive(false);
	}


	//78-79
	void DisplayTeach78_79() { 
		TeachBoardSmall.SetActive(true);
		// Play78's callback is DisplayTeach79, which swaps the small board for the big one. Both
		// lessons are recorded only after lesson 79 ends.
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play78(DisplayTeach79);
	}
	void DisplayTeach79(){ 
		TeachBoardSmall.SetActive(false);
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play79(EndTeach79);
	}
	void EndTeach79(){
		TeachForPlay.PT78_79Complete();
		TeachBoardBig.SetActive(false);
	}
	
	
	//80
	void DisplayTeach80(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play80(EndTeach80);
	}
	void EndTeach80(){
		TeachForPlay.PT80Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	//83
	void DisplayTeach83(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play83(EndTeach83);
	}
	void EndTeach83(){
		TeachForPlay.PT83Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	//84
	void DisplayTeach84(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play84(EndTeach84);
	}
	void EndTeach84(){
		TeachForPlay.PT84Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	//85
	void DisplayTeach85(){ 
		TeachBoardBig.SetActive(true);
		TeachBoardBig.GetComponent<TeachBoardBig>().Play85(EndTeach85);
	}
	void EndTeach85(){
		TeachForPlay.PT85Complete();
		TeachBoardBig.SetActive(false);
	}
	
	//86
	public void DisplayTeach86(){ 
		// Guarded by its own completion flag but not by allTeachOver, so a call made after lesson
		// 86 has finished does nothing.
		if(TeachForPlay.IsPT86Complete() == false){
			TeachBoardBig.SetActive(true);
			TeachBoardBig.GetComponent<TeachBoardBig>().Play86(EndTeach86);
		}
	}
	void EndTeach86(){
		TeachForPlay.PT86Complete();
		TeachBoardBig.SetActive(false);
	}
	
	//87
	public void DisplayTeach87(){
		if(TeachForPlay.IsPT87Complete() == false){
			TeachBoardBig.SetActive(true);
			TeachBoardBig.GetComponent<TeachBoardBig>().Play87(EndTeach87);
		}
	}
	void EndTeach87(){
		TeachForPlay.PT87Complete();
		TeachBoardBig.SetActive(false);
	}
	
	
	//88
	void DisplayTeach88(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play88(EndTeach88);
	}
	void EndTeach88(){
		TeachForPlay.PT88Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	//93
	void DisplayTeach93(){ 
		TeachBoardSmall.SetActive(true);
		TeachBoardSmall.GetComponent<TeachBoardSmall>().Play93(EndTeach93);
	}
	void EndTeach93(){
		TeachForPlay.PT93Complete();
		TeachBoardSmall.SetActive(false);
	}
	
	
	void CancelShield(){
		mainBlackBG.SetActive(false);
	}
	
	public void DisplayShieldToVtbSprite(float time){
		// Shows the grey background for the given number of seconds, after which CancelShield
		// hides it. For example, time 1.5 hides it 1.5 seconds later. CancelShield hides the
		// background no matter which code showed it.
		mainBlackBG.SetActive(true);
		Invoke("CancelShield", time);
	}
	#endregion
	
}

/*
 * Builds a help screen with three sections: general rules, single-player topics and multiplayer
 * topics. Each section is filled from one XML TextAsset by adding a copy of a bulleted label
 * prefab under a per-topic UITable, then sizing that topic's background widget to fit the labels.
 * Start shows and builds the general section. PanelButtons switches which scroll view is visible
 * and builds the single-player or multiplayer section the first time it is opened, tracked by
 * flags. ProcessHelpToggleClick opens or closes one topic with its TweenScale. The loaders share
 * currentTableGameObject, currentWidgetComponent and BGSpriteHeight as working state.
 */
using UnityEngine;

public class HelpContentLoader : MonoBehaviour {
	
	/// <summary>
	/// XML source, parsed again on every loader call. Its root must hold a helpcontent element
	/// whose GeneralRules, SinglePlayerHelptopic and MultiPlayerHelptopic children each carry a
	/// name attribute and statement children.
	/// </summary>
	public TextAsset textAsset;
	/// <summary>
	/// Name attribute of the topic being built; it is only used to choose which table and widget
	/// receive that topic's statements.
	/// </summary>
	private string helpTopicName;
	/// <summary>
	/// Each copy must have a UILabel for the statement text and a UIWidget whose height is added to
	/// the background total.
	/// </summary>
	public GameObject bulletedLabelPrefab;
	
	
	public GameObject GeneralRules; 
	
	
	/// <summary>
	/// Only one of the three scroll views is active at a time, as set by Start and PanelButtons.
	/// </summary>
	public UIScrollView SinglePlayerScroll;
	
	public UIScrollView MultiPlayerScroll;
	
	public UIScrollView GeneralRuleScroll;
	
	
	/// <summary>
	/// Each topic object must carry a UITable; the loaders and the toggle handler call it to lay
	/// out the added labels.
	/// </summary>
	public GameObject GeneralRuleObjective;
	public GameObject GeneralRuleFoul;
	public GameObject GeneralRuleAchievements;
	
	/// <summary>
	/// Background widgets whose height the loaders set to the computed total for their topic.
	/// </summary>
	public UIWidget GeneralRuleObjectiveWidget;
	public UIWidget GeneralRuleFoulWidget;
	public UIWidget GeneralRuleAchievementsWidget;
	
	/// <summary>
	/// Played forward to open a topic and in reverse to close it.
	/// </summary>
	public TweenScale GeneralRuleObjectiveTweenScaleComponent;
	public TweenScale GeneralRuleFoulTweenScaleComponent;
	public TweenScale GeneralRuleAchievementsTweenScaleComponent;
	
	
	public GameObject SinglePlayerQuickPlay;
	public GameObject SinglePlayerFreeStyle;
	public GameObject SinglePlayerTrickShot;
	public GameObject SinglePlayerTournament;
	public GameObject SinglePlayerTimer;
	
	public UIWidget SinglePlayerQuickPlayWidget;
	public UIWidget SinglePlayerFreeStyleWidget;
	public UIWidget SinglePlayerTrickShotWidget;
	public UIWidget SinglePlayerTournamentWidget;
	public UIWidget SinglePlayerTimerWidget;
	
	
	
	
	public TweenScale SinglePlayerQuickPlayTweenScaleComponent;
	public TweenScale SinglePlayerFreeStyleTweenScaleComponent;
	public TweenScale SinglePlayerTrickShotTweenScaleComponent;
	public TweenScale SinglePlayerTournamentTweenScaleComponent;
	public TweenScale SinglePlayerTimerTweenScaleComponent;
	
	
	public GameObject MultiPlayerQuickPlay;
	public GameObject MultiPlayerFreeStyle;
	public GameObject MultiPlayerTrickShot;
	public GameObject MultiPlayerTournament;
	public GameObject MultiPlayerTimer;
	
	
	public UIWidget MultiPlayerQuickPlayWidget;
	public UIWidget MultiPlayerFreeStyleWidget;
	public UIWidget MultiPlayerTrickShotWidget;
	public UIWidget MultiPlayerTournamentWidget;
	public UIWidget MultiPlayerTimerWidget;
	
	
	public TweenScale MultiPlayerQuickPlayTweenScaleComponent;
	public TweenScale MultiPlayerFreeStyleTweenScaleComponent;
	public TweenScale MultiPlayerTrickShotTweenScaleComponent;
	public TweenScale MultiPlayerTournamentTweenScaleComponent;
	public TweenScale MultiPlayerTimerTweenScaleComponent;
	
	
	
	/// <summary>
	/// Most recently added label copy; it is only read inside the loop that creates it.
	/// </summary>
	private GameObject bulletedLabelInstance;
	
	/// <summary>
	/// Chosen by the topic-name switch. If a name matches no case, these keep the previous topic's
	/// values, and the statements are added to that earlier table.
	/// </summary>
	private GameObject currentTableGameObject;
	private UIWidget currentWidgetComponent;
	
	/// <summary>
	/// Running background height for the current topic. Example: two labels of heights 30 and 50
	/// give 20 + 30 + 12 + 50 + 12 + 20 = 144. A topic with no statements skips the reset to 20, so
	/// it gets the previous value plus 20.
	/// </summary>
	private float BGSpriteHeight;
	
	
	
	
	/// <summary>
	/// Set true by ShowMe and false by BackSelected.
	/// </summary>
	public bool BackKeyEnable;
	
	public UISprite Home;
	
	
	
	/// <summary>
	/// Each flag records that its section has been opened once, so its labels are not added a
	/// second time.
	/// </summary>
	private bool singlePlayerbool;
	private bool multiPlayerbool;
	private bool Generalbool;
	
	
	
	
	/// <summary>
	/// The general section is shown and built at start-up. The other two sections wait for
	/// PanelButtons.
	/// </summary>
	void Start () {
		
		SinglePlayerScroll.gameObject.SetActive(false);
		MultiPlayerScroll.gameObject.SetActive(false);
		
		GeneralRuleScroll.gameObject.SetActive(true);
		
		// Returns the scroll view to its starting position before content is added.
		GeneralRuleScroll.ResetPosition();
		
		
		GeneralRulesLoader();
		
	}
	
	//::::::::::::::::::::::::::::  GeneralRules   :::::::::::::::::::::::::;
	
	public void GeneralRulesLoader(){
		
		// The whole TextAsset is parsed again here, and the result is dropped when the method
		// returns.
		XMLParser parser = new XMLParser();
		XMLNode xmlNode = parser.Parse(textAsset.text);
		
		int counter ;
		
		
		// The lookup returns a list of matching elements; only the first helpcontent element is
		// used.
		XMLNodeList itemList = xmlNode ["helpcontent"] as XMLNodeList;
		
		XMLNode helpContentNode = itemList [0] as XMLNode;
		
		XMLNodeList generalRulesList = helpContentNode ["GeneralRules"] as XMLNodeList;
		
		Debug.Log("statementList=="+generalRulesList.Count );
		
		
		for (int i = 0; i < generalRulesList.Count; i++) {
			
			XMLNode subNode = generalRulesList[i] as XMLNode;
			
			// The "@name" key reads the topic's name attribute. It must match one of the case
			// labels below.
			helpTopicName = subNode["@name"] as string;
			
			XMLNodeList subNodeList = subNode["statement"] as XMLNodeList;
			
			counter = subNodeList.Count;
			
			Debug.Log("statementList=="+subNodeList.Count +"==="+helpTopicName);
			
			
			switch(helpTopicName)
			{
				
				
			case "Objectives":
				currentTableGameObject = GeneralRuleObjective;
				currentWidgetComponent = GeneralRuleObjectiveWidget;
				break;
				
			case "Foul":
				currentTableGameObject = GeneralRuleFoul;
				currentWidgetComponent = GeneralRuleFoulWidget;
				break;
				
			case "Achievements":
				currentTableGameObject = GeneralRuleAchievements;
				currentWidgetComponent = GeneralRuleAchievementsWidget;
				break;
				
				
			}
			
			// One label per statement, in document order.
			for (var j = 0; j < counter; j++) {
				
				
				XMLNode subSubNode = subNodeList[j] as XMLNode;
				
			
				// AddChild creates the prefab copy as a child of the chosen table, so the table
				// lays it out.
				bulletedLabelInstance = NGUITools.AddChild (currentTableGameObject, bulletedLabelPrefab);
				UILabel l = bulletedLabelInstance.GetComponent<UILabel>();
				UIWidget w = bulletedLabelInstance.GetComponent<UIWidget>();
				
				
				
				// The total is reset only at the first statement, so each topic starts from a top
				// padding of 20.
				if(j==0)
					BGSpriteHeight=20;
				
				// The text is set before the height is read, so the height added is the label's
				// height at that point.
				l.text = subSubNode["_text"] as string;
				BGSpriteHeight+=w.height;
				// Fixed 12-unit gap added after each statement.
				BGSpriteHeight+=12f;
				
				
			}	
			
			// Bottom padding of 20 after the last statement.
			BGSpriteHeight+=20;
			
			// The float total is truncated to int for the widget height.
			currentWidgetComponent.height = (int)BGSpriteHeight;
			// Lays out the newly added labels in the table.
			currentTableGameObject.GetComponent<UITable>().Reposition();
			
			
		}
		// Reactivates this help object and sets BackKeyEnable once the section is built.
		ShowMe();
	}
	
	
	
	
	//::::::::::::::::::::::::::::  SinglePlayerRules   :::::::::::::::::::::::::;
	
	public void SinglePlayerRules(){
		
		// Uses the same parse, fill and size steps as GeneralRulesLoader, applied to the
		// SinglePlayerHelptopic elements and the five single-player tables. PanelButtons calls it
		// only on the first opening.
		XMLParser parser = new XMLParser();
		XMLNode xmlNode = parser.Parse(textAsset.text);
		
		int counter ;
		
		
		XMLNodeList itemList = xmlNode ["helpcontent"] as XMLNodeList;
		
		XMLNode helpContentNode = itemList [0] as XMLNode;
		
		XMLNodeList SinglePlayerHelptopicList = helpContentNode ["SinglePlayerHelptopic"] as XMLNodeList;
		
		
		for (int i = 0; i < SinglePlayerHelptopicList.Count; i++) {
			
			XMLNode subNode = SinglePlayerHelptopicList[i] as XMLNode;
			
			helpTopicName = subNode["@name"] as string;
			
			XMLNodeList subNodeList = subNode["statement"] as XMLNodeList;
			
			counter = subNodeList.Count;

			Debug.Log("statementList=="+subNodeList.Count );
			
			
			// Topic names must equal these case labels exactly. A name that matches none leaves
			// the previous target in place.
			switch(helpTopicName)
			{
				
				
			case "SinglePlayerQuickPlay":
				currentTableGameObject = SinglePlayerQuickPlay;
				currentWidgetComponent = SinglePlayerQuickPlayWidget;
				break;
				
			case "SinglePlayerFreeStyle":
				currentTableGameObject = SinglePlayerFreeStyle;
				currentWidgetComponent = SinglePlayerFreeStyleWidget;
				break;
				
			case "SinglePlayerTrickShot":
				currentTableGameObject = SinglePlayerTrickShot;
				currentWidgetComponent = SinglePlayerTrickShotWidget;
				break;
				
			case "SinglePlayerTournament":
				currentTableGameObject = SinglePlayerTournament;
				currentWidgetComponent = SinglePlayerTournamentWidget;
				break;
			
			case "SinglePlayerTimer":
				currentTableGameObject = SinglePlayerTimer;
				currentWidgetComponent = SinglePlayerTimerWidget;
				break;

				
				
			}
			
			for (var j = 0; j < counter; j++) {
				
				
				XMLNode subSubNode = subNodeList[j] as XMLNode;
				
				
				bulletedLabelInstance = NGUITools.AddChild (currentTableGameObject, bulletedLabelPrefab);
				UILabel l = bulletedLabelInstance.GetComponent<UILabel>();
				UIWidget w = bulletedLabelInstance.GetComponent<UIWidget>();
				
				
				
				if(j==0)
					BGSpriteHeight=20;
				
				l.text = subSubNode["_text"] as string;
				BGSpriteHeight+=w.height;
				BGSpriteHeight+=12f;
				
				
			}	
			
			BGSpriteHeight+=20;
			
			currentWidgetComponent.height = (int)BGSpriteHeight;
			currentTableGameObject.GetComponent<UITable>().Reposition();
			
			
		}
		ShowMe();
	}
	
	
	
	
	//::::::::::::::::::::::::::::  MultiPlayerRules   :::::::::::::::::::::::::;
	
	public void MultiPlayerRules(){
		
		// Uses the same steps as the other loaders, applied to the MultiPlayerHelptopic elements
		// and the five multiplayer tables. It runs on the first opening of the multiplayer
		// section.
		XMLParser parser = new XMLParser();
		XMLNode xmlNode = parser.Parse(textAsset.text);
		
		int counter ;
		
		
		XMLNodeList itemList = xmlNode ["helpcontent"] as XMLNodeList;
		
		XMLNode helpContentNode = itemList [0] as XMLNode;
		
		XMLNodeList MultiPlayerHelptopicList = helpContentNode ["MultiPlayerHelptopic"] as XMLNodeList;
		
		
		for (int i = 0; i < MultiPlayerHelptopicList.Count; i++) {
			
			XMLNode subNode = MultiPlayerHelptopicList[i] as XMLNode;
			
			helpTopicName = subNode["@name"] as string;
			
			XMLNodeList subNodeList = subNode["statement"] as XMLNodeList;
			
			counter = subNodeList.Count;
			
Debug.Log("statementList=="+subNodeList.Count );
			
			
			switch(helpTopicName)
			{
				
				
			case "MultiPlayerQuickPlay":
				currentTableGameObject = MultiPlayerQuickPlay;
				currentWidgetComponent = MultiPlayerQuickPlayWidget;
				break;
				
			case "MultiPlayerFreeStyle":
				currentTableGameObject = MultiPlayerFreeStyle;
				currentWidgetComponent = MultiPlayerFreeStyleWidget;
				break;
				
			case "MultiPlayerTrickShot":
				currentTableGameObject = MultiPlayerTrickShot;
				currentWidgetComponent = MultiPlayerTrickShotWidget;
				break;
				
			case "MultiPlayerTournament":
				currentTableGameObject = MultiPlayerTournament;
				currentWidgetComponent = MultiPlayerTournamentWidget;
				break;
				
			case "MultiPlayerTimer":
				currentTableGameObject = MultiPlayerTimer;
				currentWidgetComponent = MultiPlayerTimerWidget;
				break;
				
				
				
			}
			
			for (var j = 0; j < counter; j++) {
				
				
				XMLNode subSubNode = subNodeList[j] as XMLNode;
				
				
				bulletedLabelInstance = NGUITools.AddChild (currentTableGameObject, bulletedLabelPrefab);
				UILabel l = bulletedLabelInstance.GetComponent<UILabel>();
				UIWidget w = bulletedLabelInstance.GetComponent<UIWidget>();
				
				
				
				if(j==0)
					BGSpriteHeight=20;
				
				l.text = subSubNode["_text"] as string;
				BGSpriteHeight+=w.height;
				BGSpriteHeight+=12f;
				
				
			}	
			
			BGSpriteHeight+=20;
			
			currentWidgetComponent.height = (int)BGSpriteHeight;
			currentTableGameObject.GetComponent<UITable>().Reposition();
			
			
		}
		ShowMe();
	}
	
	
	#region Toggle Events
	
	
	/// <summary>
	/// Handles a toggle change by matching the toggle's GameObject name against fixed names. A name
	/// that matches none has no effect. Turning a toggle on asks its table to lay out again and
	/// scales the topic open. Turning it off reverses the scale.
	/// </summary>
	public void ProcessHelpToggleClick(){
		
		// NGUI sets UIToggle.current to the toggle whose change triggered this callback.
		UIToggle selectedToggle = UIToggle.current;
		
		if(selectedToggle.gameObject.name == "GeneralObjectiveToggle")
		{
			if(selectedToggle.value)
			{
				// repositionNow makes the table lay out its children again, so the opened topic
				// shows its labels in order.
				GeneralRuleObjective.GetComponent<UITable>().repositionNow=true;
				GeneralRuleObjectiveTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				GeneralRuleObjectiveTweenScaleComponent.PlayReverse(); 
		}
		
		
		if(selectedToggle.gameObject.name == "GeneralFoulToggle"){
			if(selectedToggle.value)
			{
				GeneralRuleFoul.GetComponent<UITable>().repositionNow=true;
				
				GeneralRuleFoulTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				GeneralRuleFoulTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "GeneralAchievementToggle"){
			if(selectedToggle.value)
			{
				GeneralRuleAchievements.GetComponent<UITable>().repositionNow=true;
				GeneralRuleAchievementsTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				GeneralRuleAchievementsTweenScaleComponent.PlayReverse(); 
		}
		
		
		
		/// Single player
		
		if(selectedToggle.gameObject.name == "SinglePlayerQuickPlayToggle")
		{
			if(selectedToggle.value)
			{
				SinglePlayerQuickPlay.GetComponent<UITable>().repositionNow=true;
				SinglePlayerQuickPlayTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				SinglePlayerQuickPlayTweenScaleComponent.PlayReverse(); 
		}
		
		
		if(selectedToggle.gameObject.name == "SinglePlayerFreeStyleToggle"){
			if(selectedToggle.value)
			{
				SinglePlayerFreeStyle.GetComponent<UITable>().repositionNow=true;
				SinglePlayerFreeStyleTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				SinglePlayerFreeStyleTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "SinglePlayerTrickShotToggle"){
			if(selectedToggle.value)
			{
				SinglePlayerTrickShot.GetComponent<UITable>().repositionNow=true;
				SinglePlayerTrickShotTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				SinglePlayerTrickShotTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "SinglePlayerTournamentToggle"){
			if(selectedToggle.value)
			{
				SinglePlayerTournament.GetComponent<UITable>().repositionNow=true;
				
				SinglePlayerTournamentTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				SinglePlayerTournamentTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "SinglePlayerTimerToggle"){
			if(selectedToggle.value)
			{
				SinglePlayerTimer.GetComponent<UITable>().repositionNow=true;
				SinglePlayerTimerTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				SinglePlayerTimerTweenScaleComponent.PlayReverse(); 
		}
		
		
		/// MultiPlayer
		
		
		
		if(selectedToggle.gameObject.name == "MultiPlayerQuickPlayToggle")
		{
			if(selectedToggle.value)
			{
				MultiPlayerQuickPlay.GetComponent<UITable>().repositionNow=true;
				MultiPlayerQuickPlayTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				MultiPlayerQuickPlayTweenScaleComponent.PlayReverse(); 
		}
		
		
		if(selectedToggle.gameObject.name == "MultiPlayerFreeStyleToggle"){
			if(selectedToggle.value)
			{
				MultiPlayerFreeStyle.GetComponent<UITable>().repositionNow=true;
				MultiPlayerFreeStyleTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				MultiPlayerFreeStyleTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "MultiPlayerTrickShotToggle"){
			if(selectedToggle.value)
			{
				MultiPlayerTrickShot.GetComponent<UITable>().repositionNow=true;
				MultiPlayerTrickShotTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				MultiPlayerTrickShotTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "MultiPlayerTournamentToggle"){
			if(selectedToggle.value)
			{
				MultiPlayerTournament.GetComponent<UITable>().repositionNow=true;
				
				MultiPlayerTournamentTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				MultiPlayerTournamentTweenScaleComponent.PlayReverse(); 
		}
		
		if(selectedToggle.gameObject.name == "MultiPlayerTimerToggle"){
			if(selectedToggle.value)
			{
				MultiPlayerTimer.GetComponent<UITable>().repositionNow=true;
				MultiPlayerTimerTweenScaleComponent.PlayForward(); 
			}
			else if(!selectedToggle.value)
				MultiPlayerTimerTweenScaleComponent.PlayReverse(); 
		}
		
		
		
		
		
	}	
	#endregion
	
	
	
	
	//:::::::::::::::::::::::: Partial Buttons Logic :::::::::::::::::::::::::::
	
	public void BackSelected(){
		
		// Clears the flag before the help object is destroyed.
		BackKeyEnable = false;
		Destroy(gameObject);
		// Releases assets that are no longer referenced once this object is gone.
		Resources.UnloadUnusedAssets();
	}
	
	public void PanelButtons(){
		
		// The selected button's name must be the digits 0, 1 or 2. Another number matches no case,
		// and a name that is not a number makes int.Parse throw a FormatException.
		switch(int.Parse(UICamera.selectedObject.name)){
			
		case 0: 
			SinglePlayerScroll.gameObject.SetActive(false);
			MultiPlayerScroll.gameObject.SetActive(false);
			
			GeneralRuleScroll.gameObject.SetActive(true);
			GeneralRuleScroll.ResetPosition();
			
			// Only the flag is set here. The general rules were already built in Start, so nothing
			// is loaded.
			if(!Generalbool)
			{
				Generalbool=true;
			}
			break;
			
		case 1: 
			MultiPlayerScroll.gameObject.SetActive(false);
			
			GeneralRuleScroll.gameObject.SetActive(false);
			SinglePlayerScroll.gameObject.SetActive(true);
			SinglePlayerScroll.ResetPosition();
			// The first visit builds the single-player labels. Later visits only show the existing
			// content.
			if(!singlePlayerbool)
			{
				singlePlayerbool=true;
				SinglePlayerRules();
			}
			break;
			
		case 2:
			
			SinglePlayerScroll.gameObject.SetActive(false);
			GeneralRuleScroll.gameObject.SetActive(false);
			MultiPlayerScroll.gameObject.SetActive(true);
			MultiPlayerScroll.ResetPosition();
			// The first visit builds the multiplayer labels. Later visits only show the existing
			// content.
			if(!multiPlayerbool)
			{
				multiPlayerbool=true;
				MultiPlayerRules();
			}
			
			
			
			
			break;
		}
		
		
	}
	
	#region Helper Function for Show & Hide
	/// <summary>
	/// Sets BackKeyEnable and activates this GameObject. Every loader calls it after building its
	/// section.
	/// </summary>
	public void ShowMe () {
		
		BackKeyEnable = true;
		NGUITools.SetActive(gameObject, true);
		
	}
	
	#endregion
}

/*
 * Holds the more-games link and the selected cobrand, and opens links for them through
 * UtilParking.OpenURL. Three static tables list per-cobrand URLs, sprite names and display names
 * in the order of the Cobrands enum. moreGamesClick opens moreGamesUrl with campaign tracking
 * parameters built from the app title, the cobrand kind and a zone the caller gives. cobrandClick
 * opens the URL at the cobrand's position in cobrandUrls.
 */
using System;
using UnityEngine;




public class WebManager : CustomUnitySingletonPersistent<WebManager>
{

	/// <summary>
	/// Read by position with (int)cobrand, so entry n belongs to the nth Cobrands member. Blank
	/// entries open an empty URL.
	/// </summary>
	public static string[] cobrandUrls = new string[] 
	{
        "",																				//SIMPLE
        "http://www.dailyfreegames.com/",												//DAILYFREEGAMES
        "http://gamesfree.com/",														//GAMESFREE
        "http://www.gamesxl.com/",														//GAMESXL
        "http://www.freeonlinegames.com/",												//FOG
		"http://jsoftj.com/",															//JSOFTJ
        "",                                                                             //MYPLAYYARD
        "http://www.nowgamez.com/",                                                     //NOWGAMEZ
        "http://trochoivui.com/",                                                       //TROCHOIVUI
        "http://www.y8.com/",                                                           //Y8
        "http://www.kibagames.com/"                                                     //KIBAGAMES
    };
	

	/// <summary>
	/// Sprite names in Cobrands order; a blank entry means no sprite name is given for that
	/// cobrand.
	/// </summary>
	public static string[] cobrandSpriteName = new string[] 
	{ 
		"",                                                                             //SIMPLE
        "DAILYFREEGAMES",																//DAILYFREEGAMES
        "GAMESFREE",																	//GAMESFREE
		"GAMESXL",																		//GAMESXL
        "",                                                                             //FOG
		"JSOFTJ",																		//JSOFTJ
        "",                                                                             //MYPLAYYARD
        "NOWGAMEZ",                                                                     //NOWGAMEZ
        "TROCHOIVUI",                                                                   //TROCHOIVUI
        "Y8"                                                                            //Y8
    };
	
	/// <summary>
	/// Display names in Cobrands order, up to y8.
	/// </summary>
	public static string[] cobrandName = new string[] 
	{ 
		"SIMPLE",                                                                       //SIMPLE
        "DAILYFREEGAMES",															    //DAILYFREEGAMES
		"GAMESFREE",																    //GAMESFREE
		"GAMESXL",																      //GAMESXL
        "FOG",                                                                          //FOG
		"JSOFTJ",																      //JSOFTJ
        "MYPLAYYARD",															        //MYPLAYYARD
		"NOWGAMEZ",																    //NOWGAMEZ
        "TROCHOIVUI",	  															    //TROCHOIVUI
        "Y8"																            //Y8
    };
	

	/// <summary>
	/// Base address for moreGamesClick. Tracking parameters are appended after a '?', so a query
	/// string already in this value would be followed by a second '?'.
	/// </summary>
	public string moreGamesUrl;
	/// <summary>
	/// Selected cobrand. It sets the simple or cobrand tag in moreGamesClick and picks the URL in
	/// cobrandClick.
	/// </summary>
	public Cobrands cobrand;
	
	/// <summary>
	/// Member order is the index into the static tables above, so inserting or reordering members
	/// shifts which entry each cobrand gets.
	/// </summary>
	public enum Cobrands
	{
		simple,																			//SIMPLE
        dailyfreegames,																	//DAILYFREEGAMES
		gamesfree,																		//GAMESFREE
		gamesxl,																		//GAMESXL
		fog,																			//FOG
		jsoftj,																			//JSOFTJ
        myPlayYard,																		//MYPLAYYARD
		nowgamez,																		//NOWGAMEZ
        trochoivui,                                                                     //TROCHOIVUI
        y8,                                                                             //Y8
        kibaGames                                                                       //KIBAGAMES
    }

	protected override void CustomAwake()
	{
	}

	public void moreGamesClick(string gameZone)
	{
		// Any cobrand but simple counts as a partner build.
		string cobrandSources = cobrand == Cobrands.simple ? "simple" : "cobrand";
		// Example: app title "Space Run", cobrand gamesxl and zone "menu" give
		// ...?utm_campaign=Space_Run&utm_source=...&utm_medium=game_referral&utm_content=cobrand|menu.
		// Only spaces in the title are replaced, and the text between utm_source= and &utm_medium
		// is sent exactly as written in the literal.
		UtilParking.OpenURL(moreGamesUrl +
	  		            "?utm_campaign="+CustomUnitySingletonPersistent<LocalDataManager>.Instance.appNameTitle.Replace(" ","_")
	  		              +"&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content="+cobrandSources+"|"+gameZone);
	}

	public void cobrandClick()
	{
		// jsoftj is member 5, so it opens cobrandUrls[5]. simple and myPlayYard map to empty
		// entries.
		UtilParking.OpenURL(cobrandUrls[(int)cobrand]);
	}

	

	
	



}

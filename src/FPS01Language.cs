/*
 * Holds the UI strings as static two-element arrays, English at index 0 and Polish at index 1. The
 * shared currentLanguage value picks the element. Callers index an array directly with
 * currentLanguage. GetText maps a name string to its text for lgOnlineLeaderboards and returns a
 * placeholder marker for any other name.
 */
using UnityEngine;

public class FPS01Language {

	/// <summary>
	/// Index used for every lg array. Each array has two entries, so any value other than 0 or 1
	/// makes a lookup throw IndexOutOfRangeException.
	/// </summary>
	public static int currentLanguage = 0;

	public static string[] lgStoryline = { "storyline","fabuła" };
	public static string[] lgEndless = { "endless","bez końca" };
	public static string[] lgStatistics = { "statistics","statystyki" };
	public static string[] lgOptions = { "options","opcje" };
	/// <summary>
	/// Embedded \n characters break the displayed text into lines.
	/// </summary>
	public static string[] lgStoryIntroText = { "hello, level 01,\nour simplest clerk.\n\nyou have to deliver a message to the queen of ice.",
												"witaj, poziom 01, nasz najprostrzy urzędniku.\n\nmusisz dostarczyć wiadomość do królowej śniegu." };
	public static string[] lgStartNewGame = { "start new game","nowa gra" };
	public static string[] lgContinue = { "continue","kontynuacja" };
	public static string[] lgBack = { "back","wróć" };
	public static string[] lgSelectLevel = { "select level","wybierz poziom" };
	public static string[] lgStart = { "start","start" };
	public static string[] lgLocked = { "locked","zablokowany" };
	public static string[] lgTrophies = { "trophies","trofea" };

	public static string[] lgAreYouSure = { "WARNING!\n\nstarting new game\nwill erase your\nstoryline progress\nare you sure?",
											"UWAGA!\n\nrozpoczęcie\nnowej gry\nusunie zapisany\npostep fabuły" };

	public static string[] lgYes = { "yes","tak" };
	public static string[] lgNo = { "no","nie" };
	public static string[] lgMusic = { "music","muzyka" };
	public static string[] lgSound = { "sound","dźwięk" };
	public static string[] lgLanguage = { "language","język" };
	public static string[] lgON = { "ON","WŁ" };
	public static string[] lgOFF = { "OFF","WYŁ" };

	public static string[] lgDeaths = { "deaths","próby" };
	public static string[] lgBest = { "best","najlepszy" };
	public static string[] lgTime = { "time","czas" };

	public static string[] lgOnlineLeaderboards = { "online leaderboards","wyniki online" };
	public static string[] lgOnlineAchievements = { "online achievements","osiągnięcia online" };

    public static string[] lgGameOverScore = { "SCORE","WYNIK" };
    public static string[] lgGameOverBest = { "BEST","NAJLEPSZY" };

    public static string[] lgGameOverOverallBest = { "OVERALL\nBEST","TOTALNIE\nNAJLEPSZY" };
    public static string[] lgGameOverGameOverLabel = { "GAME OVER","KONIEC GRY" };
    public static string[] lgContinueInstruction = { "WATCH VIDEO\nAND\nCONTINUE???","ZOBACZ WIDEO\nI\nKONTYNUUJ???" };
    public static string[] lgContinueYES = { "YES!","TAK!" };
    public static string[] lgContinueNO = { "NO!","NIE!" };
	public static string[] lgAchieved = { "ACHIEVED","ZDOBYTE" };
	public static string[] lgNotAchievedYet = { "NOT ACHIEVED YET!","NIE ZDOBYTO!" };



	/// <summary>
	/// Matching is exact and case-sensitive. With currentLanguage 1, "lgOnlineLeaderboards" returns
	/// "wyniki online", while "lgBack" returns "NO_TEXT!!!".
	/// </summary>
	public static string GetText(string idVal)
	{
		if (idVal == "lgOnlineLeaderboards") return lgOnlineLeaderboards[ currentLanguage ];

		return "NO_TEXT!!!";
	}

}

using UnityEngine;
using System.Collections.Generic;

public class LanguageManager
{
	// The *_OPEN and *_CLOSE texts stand before and after the number that the game puts between them.
	static Dictionary<string, string> english = new Dictionary<string, string> {
		{ "LANG_FIRST_PLAYER_TRUN", "Player 1's turn" },
		{ "LANG_SEC_PLAYER_TURN", "Player 2's turn" },
		{ "LANG_AI_TURN", "Computer's turn" },
		{ "LANG_ROLL_WAIT", "Rolling..." },
		{ "LANG_AI_ROLL_WAIT", "Computer is rolling..." },
		{ "LANG_YOUGOT_OPEN", "You got " },
		{ "LANG_YOUGOT_CLOSE", "!" },
		{ "LANG_WOW_OPEN", "Wow, you got " },
		{ "LANG_WOW_CLOSE", "! Roll again!" },
		{ "LANG_OOPS_OPEN", "Oops, " },
		{ "LANG_BIG_CLOSE", " is too big!" },
		{ "LANG_AI_GOT_OPEN", "Computer got " },
		{ "LANG_SEC_PLAYER_GOT_OPEN", "Player 2 got " },
		{ "LANG_SEC_PLAYER_GOT_N_OPEN", "Player 2 got " },
		{ "LANG_ROLL_AGAIN_CLOSE", ", one more roll!" },
		{ "LANG_YOU_ROLL_AGAIN", "Roll again!" },
		{ "LANG_AI_ROLL_AGAIN", "Computer rolls again!" },
		{ "LANG_HIT_JACKPOT", "Jackpot! Up the ladder!" },
		{ "LANG_SNAKE_BITE", "Bitten by a snake!" },
		{ "LANG_WHAT_HAPPEN", "What will happen?" },
		{ "LANG_MOVE_OPEN", "Move " },
		{ "LANG_BLOCK_FORW_CLOSE", " forward!" },
		{ "LANG_BLOCK_BACK_CLOSE", " back!" },
		{ "LANG_GAME_FINISHED", "Game over" },
		{ "LANG_AWESOME", "Awesome, you won!" },
		{ "LANG_BETTER_LUCK", "Better luck next time!" },
		{ "LANG_FIRST_PLAYER_WON", "Player 1 won!" },
		{ "LANG_SEC_PLAYER_WON", "Player 2 won!" }
	};

	// English is the only language so far; it is also the one read before any is set.
	static Dictionary<string, Dictionary<string, string>> languages = new Dictionary<string, Dictionary<string, string>> {
		{ "", english },
		{ "EN", english }
	};

	public static string Translate(string key)
	{
		return languages[PlayerPrefs.GetString("GAME_LANGUAGE")][key];
	}
}

/*
 * Converts progress to and from one UTF-8 string of seven "/"-separated fields: completed levels,
 * ingots, robot ID and spell ID, then robot locks, spell counts and level marks, each list joined
 * with "-". Loading merges rather than replaces: it keeps the better value for each field and
 * writes every change to PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;

public class SaveDataBundle {
	
	public static void FromByteArray(byte[] array) {
		string _cadena = Encoding.UTF8.GetString (array);
		string[] _subs = _cadena.Split (new string[] { "/" }, StringSplitOptions.None);
		int a;
		// Data whose first field is not an integer is ignored entirely.
		if (int.TryParse (_subs[0], out a)) {
			if(Variables.Nivelescompletados < int.Parse(_subs[0])){
				Variables.Nivelescompletados = int.Parse(_subs[0]);
				PlayerPrefs.SetInt("Nivelescompletados",Variables.Nivelescompletados);
			}
			if(Variables.Lingotes < int.Parse(_subs[1])){
				Variables.Lingotes = int.Parse(_subs[1]);
				PlayerPrefs.SetInt("Lingotes",Variables.Lingotes);
			}
			if(Variables.IDRobot < int.Parse(_subs[2])){
				Variables.IDRobot = int.Parse(_subs[2]);
				PlayerPrefs.SetInt("IDRobot",Variables.IDRobot);
			}
			if(Variables.IDSpell < int.Parse(_subs[3])){
				Variables.IDSpell = int.Parse(_subs[3]);
				PlayerPrefs.SetInt("IDSpell",Variables.IDSpell);
			}

			string[] subsRobots = _subs[4].Split (new string[] { "-" }, StringSplitOptions.None);
			string[] subsSpells = _subs[5].Split (new string[] { "-" }, StringSplitOptions.None);
			string[] subsLevels = _subs[6].Split (new string[] { "-" }, StringSplitOptions.None);

			// Index 0 holds a placeholder, so robots and spells start at 1. A robot ends up
			// unlocked if either the save or the local state has it unlocked.
			for(int b = 1; b < subsRobots.Length; b++){
				if(subsRobots[b] == "0" || !Variables.RobotsBloqueados[b]){
					Variables.RobotsBloqueados[b] = false;
					PlayerPrefs.SetInt("Robot"+b,0);
				}
				else{
					Variables.RobotsBloqueados[b] = true;
					PlayerPrefs.SetInt("Robot"+b,1);
				}
			}
			for(int b = 1; b < subsSpells.Length;b++){
				if(subsSpells[b] != string.Empty && int.Parse(subsSpells[b]) > Variables.Cantidades[b]){
					Variables.Cantidades[b] = int.Parse(subsSpells[b]);
					PlayerPrefs.SetInt("Spell"+b,Variables.Cantidades[b]);
				}
			}
			// A lower positive time wins, and any positive time replaces a local 0. Local 30 with
			// saved 25 gives 25, and a saved 0 is skipped.
			for(int c = 0; c < subsLevels.Length; c++){
				if(subsLevels[c] != string.Empty && float.Parse(subsLevels[c]) > 0){

					if(float.Parse(subsLevels[c]) < Variables.Marks[c] || Variables.Marks[c] == 0){
						Variables.Marks[c] = float.Parse(subsLevels[c]);
						PlayerPrefs.SetFloat("MLevel"+c,Variables.Marks[c]);
					}
				}
			}
		}
	}
	/// <summary>
	/// Three levels, 40 ingots and robot 2 unlocked could give "5/40/2/1/1-1-0/1-3/12.5-0-30"; the
	/// leading 1 in the robot and spell lists is the index-0 placeholder.
	/// </summary>
	public static byte[] ToByteArray() {
		string _cadena = Variables.Nivelescompletados.ToString ();
		_cadena += "/" + Variables.Lingotes.ToString ();
		_cadena += "/" + Variables.IDRobot.ToString ();
		_cadena += "/" + Variables.IDSpell.ToString ();
		_cadena += "/" + 1;
		for (int a=1; a<Variables.RobotsBloqueados.Length; a++) {
			if(Variables.RobotsBloqueados[a]){
				_cadena += "-" + 1;
			}
			else{
				_cadena += "-" + 0;
			}
		}
		_cadena += "/" + 1;
		for (int a=1; a<Variables.Cantidades.Length; a++) {
			_cadena += "-" + Variables.Cantidades[a];
		}
		_cadena += "/" + Variables.Marks[0].ToString();
		for (int a=1; a<Variables.Marks.Length; a++) {
			_cadena += "-" + Variables.Marks[a];
		}

		return Encoding.UTF8.GetBytes (_cadena);
	}
}

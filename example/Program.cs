/*
 * Runs a scene from text commands: Main registers the scene builders, loads a first scene, then
 * hands each line of standard input to Execute until input ends. Execute splits a line into a
 * command word and one argument, looks the argument up as an object name, and turns the command
 * into engine calls or printed state. Touch commands build frames, queue them all, then step the
 * engine once per frame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads a scene, then plays it from commands read one a line from standard input.
/// </summary>
public static class Host
{
	const string usage = "commands: wait S | click NAME | swipe left|right|up|down | doubletap | hit NAME | load NAME | show [NAME] | prefs";

	public static void Main (string[] args)
	{
		Scenes.Register ();
		// The first load goes through Execute, so a wrong scene name on the command line prints
		// the same "no scene" message as a typed load.
		Execute ("load " + (args.Length > 0 ? args [0] : "GameScene"), Console.Out);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Execute (line, Console.Out);
		}
	}

	public static void Execute (string line, TextWriter output)
	{
		// Splitting into at most two parts keeps later spaces in the argument, so "click pause
		// Continue" looks for an object named "pause Continue"; a blank line yields no command
		// word and reaches default.
		string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words [1].Trim () : string.Empty;
		GameObject target = Engine.Find (argument);
		switch (words.FirstOrDefault ()) {
		// A wait whose argument does not parse as an invariant-culture float falls through to
		// default and prints the usage; "wait 1.5" passes 1.5 to Engine.Run.
		case "wait" when float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			Engine.Run (seconds);
			break;
		case "click":
			Button button = target?.GetComponent<Button> ();
			if (button != null && button.interactable && target.activeInHierarchy) {
				button.onClick.Invoke ();
			} else {
				output.WriteLine ("no active button " + argument);
			}
			break;
		case "swipe":
			// Any argument other than left, right or up, including none, swipes down; times 100
			// this is a 100-pixel move, e.g. left goes from (200, 400) to (100, 400).
			Vector2 direction = argument == "left" ? new Vector2 (-1, 0) : argument == "right" ? Vector2.right : argument == "up" ? Vector2.up : new Vector2 (0, -1);
			Play (Swipe (direction * 100));
			break;
		case "doubletap":
			// Four one-touch frames at (200, 400); tapCount i / 2 + 1 gives 1, 1, 2, 2, so the
			// second tap carries count 2.
			Play (new [] { TouchPhase.Began, TouchPhase.Ended, TouchPhase.Began, TouchPhase.Ended }
				.Select ((phase, i) => new [] { new Touch { position = new Vector2 (200, 400), phase = phase, tapCount = i / 2 + 1 } }));
			break;
		case "hit":
			if (target != null && target.activeInHierarchy && Engine.Find ("Player") != null) {
				Engine.Collide (Engine.Find ("Player"), target);
			} else {
				output.WriteLine ("no active object " + argument);
			}
			break;
		case "load":
			if (!Engine.LoadScene (argument)) {
				output.WriteLine ("no scene " + argument);
			}
			break;
		case "show":
			Show (argument, target, output);
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.All ()) {
				output.WriteLine (pref.Key + " = " + pref.Value);
			}
			break;
		default:
			output.WriteLine (usage);
			break;
		}
	}

	/// <summary>
	/// A touch that moves by the given pixels over 0.1 s, one touch phase a frame.
	/// </summary>
	static IEnumerable<Touch[]> Swipe (Vector2 move)
	{
		Vector2 start = new Vector2 (200, 400);
		// Seven frames: i = 0 is Began, 6 is Ended, 1 to 5 are Moved; x advances by move.x * i /
		// 6, so a rightward swipe goes 200, 216.7, and so on, up to 300.
		for (int i = 0; i <= 6; i++) {
			TouchPhase phase = i == 0 ? TouchPhase.Began : i == 6 ? TouchPhase.Ended : TouchPhase.Moved;
			yield return new [] { new Touch { position = start + move * (i / 6f), phase = phase, tapCount = 1 } };
		}
	}

	static void Play (IEnumerable<Touch[]> frames)
	{
		Touch[][] touches = frames.ToArray ();
		// The frames are materialized once so the same array is queued and counted; all are queued
		// before the loop steps once per frame.
		Input.QueueTouches (touches);
		for (int i = 0; i < touches.Length; i++) {
			Engine.Step ();
		}
	}

	static void Show (string name, GameObject target, TextWriter output)
	{
		if (name == string.Empty) {
			foreach (GameObject o in Engine.Objects ().Where (o => o.activeInHierarchy)) {
				// The cast lets either label type be tested for enabled; when an object has a
				// Text, its GUIText is ignored here and in the text below.
				Behaviour label = (Behaviour)o.GetComponent<Text> () ?? o.GetComponent<GUIText> ();
				string text = o.GetComponent<Text> ()?.text ?? o.GetComponent<GUIText> ()?.text;
				if (label != null && label.enabled) {
					output.WriteLine (o.name + ": " + text);
				}
			}
		} else if (target == null) {
			output.WriteLine ("no object " + name);
		} else {
			output.WriteLine ("{0}: active {1}, position {2}, scale {3}", name, target.activeInHierarchy, target.transform.position, target.transform.localScale);
			string text = target.GetComponent<Text> ()?.text ?? target.GetComponent<GUIText> ()?.text;
			if (text != null) {
				output.WriteLine ("text: " + text);
			}
			if (target.GetComponent<Image> () != null) {
				output.WriteLine ("sprite: " + target.GetComponent<Image> ().sprite);
			}
			if (target.GetComponent<Button> () != null) {
				output.WriteLine ("interactable: " + target.GetComponent<Button> ().interactable);
			}
			if (target.GetComponent<Renderer> () != null) {
				output.WriteLine ("texture: " + target.GetComponent<Renderer> ().material.mainTexture);
			}
		}
	}
}

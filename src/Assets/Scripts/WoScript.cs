/*
 * Holds the lines of text the word outputter shows, each built by Localise.Lines as a 12-entry
 * array indexed by language, ready to pass to WordOutputter.QueueMessage. Only m32 contains a {0}
 * format item. ConstructSpecialLine returns m32 with the ship name filled into every language's
 * entry.
 */
using UnityEngine;

public class WoScript : MonoBehaviour {
	public string[] m31 = Localise.Lines("The ruins are fully analysed.");
	/// <summary>
	/// Private, so outside code reaches this line only through ConstructSpecialLine, which formats
	/// it first.
	/// </summary>
	string[] m32 = Localise.Lines("They hold the plans of a ship much like the {0}.");
	public string[] m33 = Localise.Lines("A Pod Module for our hopper can be built from them.");
	/// <summary>
	/// The lines m40 to m53 read as one run: the System Peeker comes online, the weak sun is
	/// described, and the plan to grow it by firing potatoes into it is set out.
	/// </summary>
	public string[] m40 = Localise.Lines("The System Peeker is online.");
	public string[] m41 = Localise.Lines("This is our whole solar system, seen from afar.");
	public string[] m42 = Localise.Lines("Our planet is the third from the sun.");
	public string[] m43 = Localise.Lines("The sun is small and weak, and getting weaker.");
	public string[] m44 = Localise.Lines("Without it, no potato will ever grow again.");
	public string[] m45 = Localise.Lines("But the sun pulls in whatever falls into it.");
	public string[] m46 = Localise.Lines("Whatever it takes in adds to its mass.");
	public string[] m47 = Localise.Lines("Potatoes have mass.");
	public string[] m48 = Localise.Lines("We have a lot of potatoes.");
	public string[] m49 = Localise.Lines("If we fire potatoes into the sun, it will grow.");
	public string[] m50 = Localise.Lines("To do that, our planet must be pushed along its orbit.");
	public string[] m51 = Localise.Lines("A Planet Booster could do it.");
	public string[] m52 = Localise.Lines("The idea is now in the Idea Lister.");
	public string[] m53 = Localise.Lines("Switch back with the Planet Looker at any time.");
	/// <summary>
	/// The ten lines m55 to m62_2 each report one body falling into the sun, one for each name in
	/// GameScene's planets array.
	/// </summary>
	public string[] m55 = Localise.Lines("Mercury has fallen into the sun.");
	public string[] m56 = Localise.Lines("Uranus has fallen into the sun.");
	public string[] m57 = Localise.Lines("Venus has fallen into the sun.");
	public string[] m58 = Localise.Lines("Mars has fallen into the sun.");
	public string[] m59 = Localise.Lines("Saturn has fallen into the sun.");
	public string[] m60 = Localise.Lines("Jupiter has fallen into the sun.");
	public string[] m61 = Localise.Lines("Neptune has fallen into the sun.");
	public string[] m62 = Localise.Lines("Pluto has fallen into the sun.");
	public string[] m62_1 = Localise.Lines("Ceres has fallen into the sun.");
	public string[] m62_2 = Localise.Lines("Eris has fallen into the sun.");
	/// <summary>
	/// m63 and m64 follow the sun from reaching its target mass to becoming a black hole.
	/// </summary>
	public string[] m63 = Localise.Lines("The sun has reached its target mass and is collapsing.");
	public string[] m64 = Localise.Lines("The sun is now a black hole.");
	/// <summary>
	/// The five n49 lines are variants of the report that things were lost to Saturn's force field,
	/// running from the first loss to repeated ones.
	/// </summary>
	public string[] n49_01 = Localise.Lines("A thing hit Saturn's force field and was destroyed.");
	public string[] n49_02 = Localise.Lines("The force field switches on and off every two seconds.");
	public string[] n49_03 = Localise.Lines("Another thing was lost to the force field.");
	public string[] n49_04 = Localise.Lines("The force field keeps destroying our things.");
	public string[] n49_05 = Localise.Lines("Still more things lost to the force field.");
	/// <summary>
	/// The three planetBooster lines say in turn that the booster is active, that spud guns and
	/// launchers can be made, and what target to reach.
	/// </summary>
	public string[] planetBooster_1 = Localise.Lines("The Planet Booster is active.");
	public string[] planetBooster_2 = Localise.Lines("Spud guns and potato launchers can now be made.");
	public string[] planetBooster_3 = Localise.Lines("Fire potatoes into the sun until it reaches its target mass.");

	public string[] ConstructSpecialLine(string line){
		// A new array is built on each call, so the ship name is read every time; e.g. with the
		// ship named Hopper, each entry reads "They hold the plans of a ship much like the
		// Hopper."
		string[] special = new string[12];
		for(int i = 0; i < 12; i++){
			// The name comes from the shipNameSpan InputField, so renaming the ship before this
			// call changes the line; the loop relies on m32 having all 12 entries that Lines gives
			// it.
			special[i] = string.Format(m32[i], GameController.gameController.shipNameSpan.text);
		}
		return special;
	}
}

// Stand-in for the TypogenicText plug-in: a text component that holds its text.
using UnityEngine;

public class TypogenicText : Component
{
	public string Text;
}

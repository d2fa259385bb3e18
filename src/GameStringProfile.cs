/*
 * Pairs stringName with a text dictionary, which is null in a default instance.
 */
using System.Collections.Generic;

public struct GameStringProfile {
	public string                       stringName;
	public Dictionary<string, string>   localString;  
}

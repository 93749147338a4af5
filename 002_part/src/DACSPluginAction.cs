/*
 * Names the two plug states, with fixed integer values 0 and 1.
 */
namespace DACSEvents
{
	public enum DACSPluginAction
	{
		PluggedIn = 0,
		Unplugged = 1,
	}
}

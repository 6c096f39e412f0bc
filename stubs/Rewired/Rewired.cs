/*
 * Stand-in for the Rewired input plug-in: the scripts import its namespace and use nothing from it,
 * so it holds only the namespace.
 */
namespace Rewired
{
	internal static class ImportedNamespace
	{
	}
}

/*
 * Chooses whether an evaluation period counts in days or minutes.
 */
namespace License
{
	internal enum EvaluationType
	{
        Trial_Days = 0,
        Runtime_Minutes = 1,
	}
}

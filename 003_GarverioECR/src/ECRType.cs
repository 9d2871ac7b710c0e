/*
 * Names each kind of cash register; Unknown is -1 and the rest run 1 to 19, so the default value 0
 * matches no member.
 */
namespace Garverio.ECR
{
	/// Enumeratore dei tipi di ECR
	public enum ECRType
	{
		Unknown = -1,
		Virtual = 1,
		Ditron = 2,
		EpsonFP = 3,
		EpsonFP90 = 4,
		Ela = 5,
		Logic = 6,
		Sarema = 7,
		Fasy = 8,
		Micrelec = 9,
		ItalianaMacchi = 10,
		RCH = 11,
		Custom = 12,
		DataProcess = 13,
		SwedaMikroPos = 14,
		CustomEthernet = 15,
		CustomDLL = 16,
		Ecr3IDLL = 17,
		EcrISwingDLL = 18,
        EpsonWS = 19,
	}
}

/*
 * Declares a fieldless struct whose only member, MoveBlock, passes pointers b and p directly to
 * Module1.sg.
 */
namespace NativeRuntime
{
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;

	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct NativeMoveBlock
	{
		[SpecialName]
		public unsafe static void MoveBlock(NativeMoveBlock* b, NativeMoveBlock* p)
		{
			Module1.sg(b, p);
		}

	}

}

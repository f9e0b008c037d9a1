/*
 * Declares a fieldless struct whose only member, CopyStringBlock, passes pointers b and p directly
 * to Module1.xv.
 */
namespace NativeRuntime
{
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;

	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NativeStringBlock
	{
		[SpecialName]
		public unsafe static void CopyStringBlock(NativeStringBlock* b, NativeStringBlock* p)
		{
			Module1.xv(b, p);
		}

	}

}

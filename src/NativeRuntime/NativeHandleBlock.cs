/*
 * Declares a fieldless struct whose only member, CopyHandleBlock, passes pointers b and p directly
 * to Module1.vq.
 */
namespace NativeRuntime
{
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;

	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeHandleBlock
	{
		[SpecialName]
		public unsafe static void CopyHandleBlock(NativeHandleBlock* b, NativeHandleBlock* p)
		{
			Module1.vq(b, p);
		}

	}

}

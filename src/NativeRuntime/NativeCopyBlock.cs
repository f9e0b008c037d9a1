/*
 * Describes a fieldless struct whose 28-byte size comes only from StructLayout. CopyBlock passes
 * pointers b and p to Module1.xm, and ReleaseBlock passes b to Module1.xn.
 */
namespace NativeRuntime
{
	using Microsoft.VisualC;
	using System.Runtime;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[UnsafeValueType]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct NativeCopyBlock
	{
		[SpecialName]
		public unsafe static void CopyBlock(NativeCopyBlock* b, NativeCopyBlock* p)
		{
			Module1.xm(b, p);
		}

		[SpecialName]
		public unsafe static void ReleaseBlock(NativeCopyBlock* b)
		{
			Module1.xn(b);
		}

	}

}

/*
 * Declares the native entry points of the Video for Windows AVI library, plus a memory copy from
 * ntdll and SendMessage from user32, together with the structures they marshal. AVIWriter uses it
 * in a fixed order: AVIFileInit, AVIFileOpen, AVIFileCreateStream, AVIMakeCompressedStream,
 * AVIStreamSetFormat, repeated AVIStreamWrite, the stream and file releases, then AVIFileExit. The
 * AVI calls return zero on success, and AVIWriter throws on any other result. MakeFourcc turns
 * four-letter codes into the integers these structures and calls expect.
 */
using System;
using System.Runtime.InteropServices;

namespace AVI
{
	/// <summary>
	/// Native declarations for the AVI file API.
	/// </summary>
	public class API
	{
		/// <summary>
		/// Every member is static, so an instance is never needed to reach them.
		/// </summary>
		public API()
		{
		}

		public const string AviDll = "avifil32.dll";
		/// <summary>
		/// Although internal, this name backs the public memcpy imports.
		/// </summary>
		internal const string NtDll = "ntdll.dll";

		// WM_[name]
		public const int WM_WAVEHDR_RECEIVED = 0x8064;
		/// <summary>
		/// Sent by the SendMessage overload that takes a COPYDATASTRUCT by reference.
		/// </summary>
		public const int WM_COPYDATA = 0x4A;

		public const int WM_WARNMSG = 0x8005;

		// Avi API StructurePublic

		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct AVICOMPRESSOPTIONS
		{
			/// <summary>
			/// With Pack=1 and eleven int fields, this structure is 44 bytes with no padding.
			/// AVIWriter sets only fccHandler and dwQuality and leaves the rest zero.
			/// </summary>
			[MarshalAs(UnmanagedType.I4)]
			public int fccType;

			[MarshalAs(UnmanagedType.I4)]
			public int fccHandler;

			[MarshalAs(UnmanagedType.I4)]
			public int dwKeyFrameEvery;

			[MarshalAs(UnmanagedType.I4)]
			public int dwQuality;

			[MarshalAs(UnmanagedType.I4)]
			public int dwBytesPerSecond;

			[MarshalAs(UnmanagedType.I4)]
			public int dwFlags;

			[MarshalAs(UnmanagedType.I4)]
			public int lpFormat;

			[MarshalAs(UnmanagedType.I4)]
			public int cbFormat;

			[MarshalAs(UnmanagedType.I4)]
			public int lpParms;

			[MarshalAs(UnmanagedType.I4)]
			public int cbParms;

			[MarshalAs(UnmanagedType.I4)]
			public int dwInterleaveEvery;

		}


		/// <summary>
		/// Passed by reference to AVIFileCreateStream, AVIStreamInfo and EditStreamSetInfo, so the
		/// field order must stay as declared. CharSet.Unicode makes szName an inline block of 64
		/// UTF-16 characters.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode, Pack=1)]
		public struct AVISTREAMINFO
		{
			[MarshalAs(UnmanagedType.I4)]
			public int fccType;

			[MarshalAs(UnmanagedType.I4)]
			public int fccHandler;

			[MarshalAs(UnmanagedType.I4)]
			public int dwFlags;

			[MarshalAs(UnmanagedType.I4)]
			public int dwCaps;

			[MarshalAs(UnmanagedType.I2)]
			public short wPriority;

			[MarshalAs(UnmanagedType.I2)]
			public short wLanguage;

			[MarshalAs(UnmanagedType.I4)]
			public int dwScale;

			[MarshalAs(UnmanagedType.I4)]
			public int dwRate;  /* dwRate / dwScale == samples/second */

			[MarshalAs(UnmanagedType.I4)]
			public int dwStart;

			[MarshalAs(UnmanagedType.I4)]
			public int dwLength; /* In units above... */

			[MarshalAs(UnmanagedType.I4)]
			public int dwInitialFrames;

			[MarshalAs(UnmanagedType.I4)]
			public int dwSuggestedBufferSize;

			[MarshalAs(UnmanagedType.I4)]
			public int dwQuality;

			[MarshalAs(UnmanagedType.I4)]
			public int dwSampleSize;

			[MarshalAs(UnmanagedType.Struct)]
			public RECT rcFrame;

			[MarshalAs(UnmanagedType.I4)]
			public int dwEditCount;

			[MarshalAs(UnmanagedType.I4)]
			public int dwFormatChangeCount;

			/// <summary>
			/// Names longer than 64 characters are truncated to fit the fixed block.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
			public string szName;
		}

		/// <summary>
		/// AVIWriter fills biSize from Marshal.SizeOf, which is 40 here: four 4-byte fields, two
		/// 2-byte fields, then six more 4-byte fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct BITMAPINFOHEADER
		{
			[MarshalAs(UnmanagedType.I4)]
			public int biSize;

			[MarshalAs(UnmanagedType.I4)]
			public int biWidth;

			[MarshalAs(UnmanagedType.I4)]
			public int biHeight;

			[MarshalAs(UnmanagedType.I2)]
			public short biPlanes;

			[MarshalAs(UnmanagedType.I2)]
			public short biBitCount;

			[MarshalAs(UnmanagedType.I4)]
			public int biCompression;

			[MarshalAs(UnmanagedType.I4)]
			public int biSizeImage;

			[MarshalAs(UnmanagedType.I4)]
			public int biXPelsPerMeter;

			[MarshalAs(UnmanagedType.I4)]
			public int biYPelsPerMeter;

			[MarshalAs(UnmanagedType.I4)]
			public int biClrUsed;

			[MarshalAs(UnmanagedType.I4)]
			public int biClrImportant;
		}


		/// <summary>
		/// Embedded in AVISTREAMINFO as rcFrame, so its four ints sit inline in that layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
		public struct RECT
		{
			[MarshalAs(UnmanagedType.I4)]
			public int Left;

			[MarshalAs(UnmanagedType.I4)]
			public int Top;

			[MarshalAs(UnmanagedType.I4)]
			public int Right;

			[MarshalAs(UnmanagedType.I4)]
			public int Bottom;
		}

		public struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
		}

		/// <summary>
		/// AVIWriter divides byte counts by nBlockAlign to get sample counts. WaveWriter copies
		/// nChannels, nSamplesPerSec, nAvgBytesPerSec and wBitsPerSample into its header.
		/// </summary>
		public struct WAVEFORMATEX
		{
			public ushort wFormatTag;
			public ushort nChannels;
			public uint nSamplesPerSec;
			public uint nAvgBytesPerSec;
			public ushort nBlockAlign;
			public ushort wBitsPerSample;
			public ushort cbSize;
		}

		#region API DllImport
		/// <summary>
		/// Must be called before any other AVI call. AVIWriter calls it once per instance and
		/// balances it with AVIFileExit in Dispose.
		/// </summary>
		[DllImport(AviDll)]
		public static extern void AVIFileInit();

		[DllImport(AviDll)]
		public static extern void AVIFileExit();

		[DllImport(AviDll)]
		public static extern long AVIStreamLength(IntPtr pavi);

		/// <summary>
		/// The ref overload asks for a chosen frame format. The int overload lets a caller pass 0
		/// for the default format.
		/// </summary>
		[DllImport(AviDll)]
		public static extern IntPtr AVIStreamGetFrameOpen(IntPtr pavi, ref BITMAPINFOHEADER lpbiWanted);
		[DllImport(AviDll)]
		public static extern IntPtr AVIStreamGetFrameOpen(IntPtr pavi, int lpbiWanted);

		[DllImport(AviDll)]
		public static extern int AVIStreamGetFrameClose(IntPtr pget);

		[DllImport(AviDll)]
		public static extern IntPtr AVIStreamGetFrame(IntPtr pget, int lPos);

		/// <summary>
		/// lStart and lSamples count stream samples. AVIWriter writes one sample per video frame
		/// and one per audio block, and it passes IntPtr.Zero for both written-count outputs.
		/// </summary>
		[DllImport(AviDll)]
		public static extern int AVIStreamWrite(IntPtr pavi, int lStart, int lSamples, IntPtr lpBuffer, int cbBuffer, int dwFlags, IntPtr plSampWritten, IntPtr plBytesWritten); 

		[DllImport(AviDll)]
		public static extern int AVISaveOptions(IntPtr hwnd, int flags, int streams, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)]IntPtr[] ppavi, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)]IntPtr[] plpOptions); 
				
		[DllImport(AviDll)]
		public static extern int AVISaveOptionsFree(int streams, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)]IntPtr[] plpOptions); 

		/// <summary>
		/// The compressed stream wraps psSource. AVIWriter writes frames to the wrapper and
		/// releases it before releasing the source stream.
		/// </summary>
		[DllImport(AviDll)]
		public static extern int AVIMakeCompressedStream(out IntPtr ppsCompressed, IntPtr psSource, ref   AVICOMPRESSOPTIONS lpOptions, IntPtr pclsidHandler);
		
		[DllImport(AviDll)]
		public static extern int AVIStreamSetFormat(IntPtr pavi, int lPos, ref BITMAPINFOHEADER lpFormat,int cbFormat);
		
		[DllImport(AviDll)]
		public static extern int AVIStreamSetFormat(IntPtr pavi, int lPos, ref WAVEFORMATEX lpFormat, int cbFormat);
		
		[DllImport(AviDll)]
		public static extern int AVIStreamStart(IntPtr pavi);

		[DllImport(AviDll)]
		public static extern int AVIFileRelease(IntPtr pfile);

		[DllImport(AviDll)]
		public static extern int AVIFileGetStream(IntPtr pfile, out IntPtr ppavi, int fccType, int lParam);

		[DllImport(AviDll)]
		public static extern int AVIFileCreateStream(IntPtr pfile, out IntPtr ppavi, ref  AVISTREAMINFO psi);

		[DllImport(AviDll)]
		public static extern int AVIStreamRelease(IntPtr pavi);

		[DllImport(AviDll)]
		public static extern int AVIStreamSampleToTime(IntPtr ppavi, int lSample);

		[DllImport(AviDll)]
		public static extern int EditStreamSetInfo(IntPtr pavi, ref AVISTREAMINFO psi, int lSize);

		#region AVIStreamReadFormat specific

		/// <summary>
		/// In C++, the count of bytes to read is usually taken from the structure  the user will be reading into. Because result, we need provide overload AVIStreamReadFormat.
		/// </summary>
		[DllImport(AviDll)]
		public static extern int AVIStreamReadFormat(IntPtr aviStream, int lPos, ref BITMAPINFOHEADER lpFormat, ref int cbFormat);
		/// <summary>
		/// Passing 0 as the buffer asks only for the format size, returned through cbFormat, so a
		/// buffer can be sized before a second call.
		/// </summary>
		[DllImport(AviDll)]
		public static extern int AVIStreamReadFormat(IntPtr aviStream, int lPos, int empty, ref int cbFormat);    
        
		//OVERLOAD for WAVEFORMAT
		[DllImport(AviDll)]
		public static extern int AVIStreamReadFormat(IntPtr aviStream, int lPos, ref WAVEFORMATEX lpFormat, ref int cbFormat);
		#endregion

		[DllImport(AviDll)]
		public static extern int AVIStreamRead(IntPtr pavi, int lStart, int lSamples, IntPtr lpBuffer, int cbBuffer, int plBytes, int plSamples);

		/// <summary>
		/// The mode flags are ORed. AVIWriter passes Create|Write, which is 0x1001.
		/// </summary>
		[DllImport(AviDll, CharSet = CharSet.Unicode)]
		public static extern int AVIFileOpen(out IntPtr ppfile, string szFile, OpenFileMode mode,IntPtr pclsidHandler);

		[DllImport(AviDll, CharSet = CharSet.Unicode)]
		public static extern int AVIStreamInfo(IntPtr pavi, ref AVISTREAMINFO psi, int lSize);

		/// <summary>
		/// AVIWriter copies each padded row through this overload, walking the bitmap from the
		/// bottom row up.
		/// </summary>
		[DllImport(NtDll)]
		public static extern IntPtr memcpy(IntPtr dst, IntPtr src, int count);	
		/// <summary>
		/// Takes raw 32-bit addresses, so it only serves a 32-bit process; AVIWriter.AddVideoFrame
		/// copies its rows through the IntPtr overload. Source and destination must not overlap.
		/// </summary>
		[DllImport(NtDll)]
		public static extern int memcpy(int dst, int src, int count);	

		[DllImport("user32.dll")]
		public static extern int SendMessage(int hWnd , int hMsg , int wParam , int lParam);

		[DllImport("user32.dll")]
		public static extern long SendMessage(IntPtr hWnd,uint Msg,uint wParam,ref COPYDATASTRUCT lParam);
		#endregion

		/// <summary>
		/// Read and ShareCompat are both 0, so neither can be detected with a bitwise test. One
		/// access value is combined with share and action flags.
		/// </summary>
		public enum OpenFileMode: int 
		{
			Read = 0x00000000,
			Write = 0x00000001,
			ReadWrite = 0x00000002,
			ShareCompat = 0x00000000,
			ShareExclusive = 0x00000010,
			ShareDenyWrite = 0x00000020,
			ShareDenyRead = 0x00000030,
			ShareDenyNone = 0x00000040,
			Parse = 0x00000100,
			Delete = 0x00000200,
			Verify = 0x00000400,
			Cancel = 0x00000800,
			Create = 0x00001000,
			Prompt = 0x00002000,
			Exist = 0x00004000,
			Reopen = 0x00008000,
		}
        
		/// <summary>
		/// Puts the first character in the low byte. For example, "vids" gives 0x76 | 0x69&lt;&lt;8
		/// | 0x64&lt;&lt;16 | 0x73&lt;&lt;24 = 0x73646976. A string shorter than four characters
		/// throws IndexOutOfRangeException, and the byte cast keeps only the low 8 bits of each
		/// character.
		/// </summary>
		public static int MakeFourcc(string fourccString)
		{
			//note endian
			int i = (byte)fourccString[0];
			i |= ((byte) fourccString[1]) << 8;
			i |= ((byte) fourccString[2]) << 16;
			i |= ((byte) fourccString[3]) << 24;
			return i;

		}      
	}
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AVI
{
	/// <summary>
	/// Writes video frames and audio buffers into an AVI file.
	/// </summary>
	public class AVIWriter:IDisposable
	{
		#region Private fields
		IntPtr _buffer = IntPtr.Zero;
		IntPtr _fileHandle = IntPtr.Zero;
		IntPtr _videoStream = IntPtr.Zero;
		IntPtr _audioStream = IntPtr.Zero;
		IntPtr _videoCompressed = IntPtr.Zero;
		IntPtr _audioCompressed = IntPtr.Zero;
		API.AVISTREAMINFO _videoStreamInfo = new API.AVISTREAMINFO();
		API.AVISTREAMINFO _audioStreamInfo;
		string _codec = "DIB ";
		int _videoPos = 0;
		int _audioPos = 0;
		int _width = 0;
		int _height = 0;
		int _stride = 0;
		/// <summary>
		/// -1 asks the compressor for its default quality.
		/// </summary>
		int _quality = -1;
		/// <summary>
		/// Goes into the stream header only when the first frame creates the stream; with sound,
		/// Close patches the rate in the file, not here.
		/// </summary>
		int _frameRate = 10;
		string _fileName;
		bool _autoFrameRateAdjusted = false;

		#endregion

		#region Public Property

		public int CurrentPosition
		{
			get
			{
				return _videoPos;
			}
		}

		public int Width
		{
			get{ return _fileHandle != IntPtr.Zero ? _width:0; }
		}

		public int Height
		{
			get{ return _fileHandle != IntPtr.Zero ? _height:0; }
		}

		public string Codec
		{
			get{ return _codec; }
			set
			{
				_codec = value;
			}
		}

		public int Quality
		{
			get{ return _quality; }
			set{ _quality = value; }
		}

		/// <summary>
		/// Frame per seccond video
		/// </summary>
		public int FrameRate
		{
			get{ return _frameRate; }
			set{ _frameRate = value; }
		}
		#endregion

		/// <summary>
		/// Each instance initialises the library and balances it with AVIFileExit in Dispose(bool).
		/// </summary>
		public AVIWriter()
		{
			API.AVIFileInit();
		}

		public AVIWriter(string codec) : this()
		{
			_codec = codec;
		}

		public AVIWriter(string codec, bool autoRateAdjusted):this(codec)
		{
			_autoFrameRateAdjusted = autoRateAdjusted;
		}

		~AVIWriter()
		{
			Dispose(false);
		}

		#region Public Methods
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) 
		{
			// Streams are released before AVIFileExit so the library is still initialised while
			// they close.
			Close();
			API.AVIFileExit();
		}

		/// <summary>
		/// Create new AVI file.
		/// </summary>
		/// <param name="fileName">File name</param>
		/// <param name="width">Width of video data.</param>
		/// <param name="height">Height of video data.</param>
		public void Open(string fileName, int width, int height)
		{
			// close the old files, in that there exists such
			Close();

			_width = width;
			_height = height;
			// Rows of 24-bit pixels are padded to a multiple of 4 bytes; for example, width 5
			// gives 15 bytes, padded to 16.
			_stride = _width * 3;
			int padBytes = _stride % 4 ;
			if (padBytes != 0 )
				_stride += ( 4 - padBytes );

			if ( API.AVIFileOpen( out _fileHandle , fileName , API.OpenFileMode.Create | API.OpenFileMode.Write , IntPtr.Zero ) != 0 )
				throw new ApplicationException( "Open media file fail." );

			_fileName = fileName;
		}

		/// <summary>
		/// Assumes 44100 Hz, since _audioPos counts sample blocks. For example, 441000 counted
		/// blocks is 10 s, and 250 frames over that gives 25 fps.
		/// </summary>
		private double GetAvSyncFpsFromAudio()
		{
			double t = _audioPos/44100d ;
			int n = _videoPos;	
			double fps = n/t;
			return fps;
		}

		/// <summary>
		/// Works out to frames written divided by seconds. For example, 10 s at rate 30 gives
		/// n=300, and 240 frames gives 30*(1-60/300)=24.
		/// </summary>
		private double GetAvSyncFpsFromVideo(TimeSpan videoRecordingTime)
		{
			double n = videoRecordingTime.TotalSeconds*_frameRate;
			double fps = _frameRate * (1-( (n -_videoPos)/n));
			
			return fps;

		}

		/// <summary>
		/// Tries scales from 1000 to 10^7 until fps*scale divides back exactly to fps; _frameRate
		/// is left as it was for the next file. For example, 24.5 gives scale 1000 and rate
		/// 24500. If nothing matches, the scale ends at 10^7, where fps above about 214 overflows
		/// int.
		/// </summary>
		private long GetAvSyncScale(double fps)
		{
			long scale=0 ;
			for(int i=3;i<8;i++)
			{
				scale = (long)Math.Pow(10,i);
				int rate = (int)(fps*scale);
				if((((double)rate)/((double)scale))==fps)
				{
					break;
				}
			}
			return scale;
		}

		/// <summary>
		/// Release the streams and close the file.
		/// </summary>
		public void Close()
		{
			if(_buffer != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_buffer);
				_buffer = IntPtr.Zero;
			}

			double fps = 0;
			long scale = 0;
			bool addChangeFrameRateAction = false;
			// Must be computed before the handles below are zeroed. Applies only when both a video
			// and an audio stream were written.
			if(_videoCompressed!=IntPtr.Zero && _audioStream!=IntPtr.Zero)
			{
				fps = GetAvSyncFpsFromAudio();
				scale = GetAvSyncScale(fps);
				addChangeFrameRateAction = true;
			}


			if(_videoCompressed != IntPtr.Zero)
			{
				API.AVIStreamRelease( _videoCompressed );
				_videoCompressed = IntPtr.Zero;
			}

			if ( _videoStream != IntPtr.Zero )
			{
				API.AVIStreamRelease( _videoStream );
				_videoStream = IntPtr.Zero;
			}

			if ( _audioStream != IntPtr.Zero )
			{
				API.AVIStreamRelease( _audioStream );
				_audioStream = IntPtr.Zero;
			}

			if ( _fileHandle != IntPtr.Zero )
			{
				API.AVIFileRelease( _fileHandle );
				_fileHandle = IntPtr.Zero;
			}
			// The header is patched only after the file is released, so the AVI library has
			// flushed and closed it first.
			if(addChangeFrameRateAction) 
				ChangeFrameRate(_fileName, scale, fps);

		}

		/// <summary>
		/// Writes the scale at byte 0x80 and fps*scale at byte 0x84, both as 32-bit little-endian
		/// ints. For example, fps 24.5 and scale 1000 write 1000 and 24500.
		/// </summary>
		private void ChangeFrameRate(string mediaFile, long scale, double fps)
		{
			System.IO.FileStream fs = new System.IO.FileStream(mediaFile,System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite );
			fs.Seek(0x80,System.IO.SeekOrigin.Begin);
			byte[] b = BitConverter.GetBytes((int)scale);
			fs.Write(b,0,b.Length);
			long fpsd = (long)(fps*scale);
			fs.Seek(0x84,System.IO.SeekOrigin.Begin);
			b=BitConverter.GetBytes((int)fpsd);
			fs.Write(b,0,b.Length);
			fs.Close();
		}

		/// <summary>
		/// Write video frame to open mediafile.
		/// </summary>
		/// <param name="bmp">Video frame image.</param>
		public void AddVideoFrame(Bitmap bmp)
		{
			// The stream header is built from the width, height and frame rate at the time of the
			// first frame; later changes do not reach it.
			if (_videoStream == IntPtr.Zero)
			{
				AddFirstFrame();
			}

			if (bmp.Width !=  _width || bmp.Height != _height )
				throw new ApplicationException( "Image size incorrect." );

			//copy image data to unmanagemnet memory provide to avi file
			_stride = _width * 3;
			int padBytes = _stride % 4 ;
			if ( padBytes != 0 )
				_stride += ( 4 - padBytes );
			_buffer = Marshal.AllocHGlobal( _stride * _height );

			// LockBits converts any source format to 24-bit RGB, so the row size matches _stride.
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), 
				ImageLockMode.ReadWrite , 
				PixelFormat.Format24bppRgb);

			int srcStride = data.Stride;
            
			// Starts at the last source row because a DIB with positive biHeight is stored
			// bottom-up, so the copy flips the top-down bitmap.
			IntPtr srcIndex =  data.Scan0 + srcStride*(_height-1);
			IntPtr dstIndex = _buffer;

			for(int i=0; i<_height; i++)
			{
				API.memcpy( dstIndex , srcIndex , _stride );
				dstIndex += _stride;
				srcIndex -= srcStride;
			}

			bmp.UnlockBits( data );
			int totalData = _stride * _height;

			//write to video stream
			if ( API.AVIStreamWrite( _videoCompressed , _videoPos , 1 , _buffer , totalData , 0 , IntPtr.Zero , IntPtr.Zero) != 0 )
				throw new ApplicationException( "Add video frame fail." );

			_videoPos ++;
			
			Marshal.FreeHGlobal(_buffer);
			_buffer = IntPtr.Zero;
		}
        
		/// <summary>
		/// Add the first video frame to the open media file
		/// </summary>
		private void AddFirstFrame()
		{
			//initialize _videoStreamInfo

			CreateAviInfo( out  _videoStreamInfo  );

			//Create video stream for given file
			if( API.AVIFileCreateStream( this._fileHandle , out this._videoStream , ref this._videoStreamInfo ) != 0 )
				throw new ApplicationException( "Create video stream fail." );

			//initialize compress options
			API.AVICOMPRESSOPTIONS opts = new API.AVICOMPRESSOPTIONS();
			opts.fccHandler = API.MakeFourcc( _codec );
			opts.dwQuality = _quality;
 
			if ( API.AVIMakeCompressedStream( out this._videoCompressed , this._videoStream , ref  opts , IntPtr.Zero ) != 0 )
				throw new ApplicationException( "Create video compressed stream fail." );

			//Set format for new video stream

			API.BITMAPINFOHEADER bi;
			CreateBmpHeader( out bi );

			// The format must be set on the compressed stream before the first write to it.
			if ( API.AVIStreamSetFormat( this._videoCompressed , 0 , ref  bi , Marshal.SizeOf(bi.GetType()) ) != 0 )
				throw new ApplicationException( "Create video compressed stream fail." );

			_videoPos = 0;

		}
		#region Create information

		private void CreateBmpHeader( out API.BITMAPINFOHEADER bmpHeader  )
		{
			//initialize bitmapinformationheader
			bmpHeader = new API.BITMAPINFOHEADER();
			bmpHeader.biSize = Marshal.SizeOf( bmpHeader.GetType() );
			bmpHeader.biWidth = _width;
			bmpHeader.biHeight = _height;
			bmpHeader.biPlanes = 1;
			bmpHeader.biBitCount = 24;
			bmpHeader.biSizeImage = 0;
			bmpHeader.biCompression = 0; //BI_RGB 
		}

		private void CreateAviInfo(out API.AVISTREAMINFO info)
		{
			info = new API.AVISTREAMINFO();

			// Video streams have this type
			info.fccType = API.MakeFourcc( "vids" );
			info.fccHandler = API.MakeFourcc( _codec );
			//these indicate framerate, scale/rate gives frames/sec
			info.dwScale = 1;
			info.dwRate = _frameRate;

			//Suggested buffer size
			info.dwSuggestedBufferSize = _stride * _height;
		}

		#endregion

		/// <summary>
		/// Add audio data to video stream.
		/// </summary>
		/// <param name="wavx">Information of audio data.</param>
		/// <param name="dat">Unpinned pointer of audio data.</param>
		/// <param name="numbytes">Occupied memory size of buffer data.</param>
		public bool AddAudioBuffer(API.WAVEFORMATEX wavx , IntPtr dat , int numbytes )
		{
			// Counts sample blocks, the stream's sample size; for example, 4096 bytes of 16-bit
			// stereo gives 1024. An nBlockAlign of 0 throws DivideByZeroException.
			int nsamples = numbytes / wavx.nBlockAlign;
                
			//audio frames is empty, create new stream
			if ( _audioStream  == IntPtr.Zero  ) 
                AddFirstBuffer( wavx ); 
			
			// write to audio stream
			if ( API.AVIStreamWrite( this._audioStream , this._audioPos , nsamples , dat , numbytes , 0 , IntPtr.Zero , IntPtr.Zero ) != 0 )
				throw new ApplicationException( "Add audio buffer fail." );

			this._audioPos += nsamples;


			return true;
		}    
        
		private void AddFirstBuffer(API.WAVEFORMATEX wavx)
		{
			_audioStreamInfo = new API.AVISTREAMINFO();
			// Audio streams have this type
			_audioStreamInfo.fccType = API.MakeFourcc( "auds" );
			// Rate divided by scale equals nSamplesPerSec; for example, 44100*4/4 for 16-bit
			// stereo.
			_audioStreamInfo.dwScale = wavx.nBlockAlign;
			_audioStreamInfo.dwRate = (int)wavx.nSamplesPerSec * wavx.nBlockAlign;
			_audioStreamInfo.dwSampleSize = wavx.nBlockAlign;
			_audioStreamInfo.dwQuality = -1;

			//create audio avi stream
			if ( API.AVIFileCreateStream( _fileHandle , out _audioStream , ref _audioStreamInfo ) != 0 )
				throw new ApplicationException( "Create auido stream fail." );

			//set wave format
			if ( API.AVIStreamSetFormat( this._audioStream , 0 , ref  wavx , Marshal.SizeOf( wavx.GetType()) ) != 0 )
				throw new ApplicationException( "Create the audio compressed stream fail." );

			_audioPos = 0;
		}
		#endregion

	}
}

using System.IO;
using System.Windows.Forms;
using AVI;

namespace WavePlayer
{
	/// <summary>
	/// The 44-byte header is written with zero sizes once the format is given, on construction
	/// or through WaveFormat, and Close patches the two size fields.
	/// </summary>
	public class WaveWriter
	{                
		private System.IO.BinaryWriter _writer = null;       
		private System.IO.FileStream _waveFile = null;
		private int _dataSize = 0;
		private string _fileName;
		private API.WAVEFORMATEX _waveFormat;
		public API.WAVEFORMATEX WaveFormat
		{
            get { return _waveFormat; }
            set
            {
                _waveFormat = value;
                // A writer made with only a file name creates its file once the format is known;
                // a file already written is not made again.
                if (_writer == null && _dataSize == 0) CreateRIFF();
            }
		}

		public WaveWriter(string fileName)
		{
			_fileName = fileName;
		}

		public WaveWriter(string fileName,API.WAVEFORMATEX waveFormat)
		{
			_fileName = fileName;
			_waveFormat = waveFormat;
			CreateRIFF();
		}

		private void CreateRIFF()
		{
			//create file and create a padding for 44 bytes header data.
            _waveFile = new FileStream(_fileName,FileMode.Create);
            _writer = new BinaryWriter(_waveFile);
            
			// BinaryWriter writes these ASCII chars as one byte each with its default encoding.
			char[] riff  = new char[]{'R','I','F','F'};                
			char[] wave  = new char[]{'W','A','V','E'};
			char[] fmt   = new char[]{'f','m','t',' '};
			char[] data = new char[]{'d','a','t','a'};

			int subChunk1 = 0x10;
			
			short audioFormat = 1; 	//wFormatTag
			// Only the four 8- and 16-bit mono or stereo cases are mapped; any other combination
			// writes 0.
			short blockAlign = 0;

			if(8 == _waveFormat.wBitsPerSample && 1 == _waveFormat.nChannels)
				blockAlign = 1;
            else if((8 == _waveFormat.wBitsPerSample && 2 == _waveFormat.nChannels)||
				(16 == _waveFormat.wBitsPerSample && 1 == _waveFormat.nChannels))
                blockAlign = 2;
            else if(16 == _waveFormat.wBitsPerSample && 2 == _waveFormat.nChannels)
                blockAlign = 4;
                
			_writer.Write(riff);                                                                         // 4 letters "RIFF"
			// Placeholder that Close overwrites with 36 plus the data byte count.
			_writer.Write(0);                   //_dataSize padding data size (36+data.Length)          // 4 bytes
			_writer.Write(wave);                                                                         //4  letters "WAVE"
			_writer.Write(fmt);                                                                          // 4 letters "fmt"
			// 16 is the size of a PCM fmt chunk body.
			_writer.Write(subChunk1);           //data+format size (should be 0x10) == 16 bytes                       // 4 bytes
			_writer.Write(audioFormat);         //type of format Uncompressed => 1              // 2 bytes
			_writer.Write(_waveFormat.nChannels);                                                        // channels

			_writer.Write(_waveFormat.nSamplesPerSec);                                                           //sample rate   (in Hz)
			_writer.Write(_waveFormat.nAvgBytesPerSec);                                                          // bytes per second 
            
			_writer.Write(blockAlign);                                                      //bytes per frame
			_writer.Write(_waveFormat.wBitsPerSample);                                                          //bits per sample
			_writer.Write(data);                                                                      // data
			// Placeholder at offset 0x28 (40) for the data byte count, which Close fills in.
			_writer.Write(0);                   //_dataSize pading data size                                // data size
                
		}

		public void AddBuffer(byte[] buffer,int size)
		{
			_writer.Write(buffer,0,size);
			// Counts bytes, not samples, because both header size fields are byte counts.
			_dataSize += size;
		}

		public void Close()
		{
            _writer.Seek(4,SeekOrigin.Begin);
			// For example, 1000 data bytes give 1036, which is the file size of 1044 minus the
			// 8-byte RIFF preamble.
			_writer.Write(_dataSize+36);
			_writer.Seek(0x28,SeekOrigin.Begin);
			_writer.Write(_dataSize);
			// Also closes the underlying FileStream. After this, _writer is null, so Close cannot
			// run again.
			_writer.Close();
			_writer = null ;
			_waveFile = null ;

		}
	}
}

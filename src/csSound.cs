using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using QuartzTypeLib;
using System.Text;
using System.Threading;


namespace Gfx2
{
	/// <summary>
	/// Description résumée de csSound.
	/// </summary>
	public class csSound
	{		
		//Pour la lecture d'un mp3
		private string fichier;
		//Le thread de lecture
		private Thread MusicThread;
		//L'objet de controle
		private static IMediaControl mp3control= null;
		/// <summary>
		/// These are static, so every csSound instance shares one DirectShow graph and the last
		/// loaded file replaces the previous one.
		/// </summary>
		private static IMediaPosition mp3position= null;
		private static FilgraphManager graphManager= null;
		public StringBuilder errorBuffer;
		public StringBuilder recordBuffer;
		private uint pvolLevel;

		/// <summary>
		/// Envoi du nom d'un son à jouer à la mci windows
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int  PlaySound(string lpszName,int hModule,int dwFlags);
		/// <summary>
		/// Envoi du nom d'un son à jouer à la mci windows
		/// </summary>
		[DllImport("winmm.dll",EntryPoint="mciSendString")]
			public static extern int  mciSendString(string s1,StringBuilder s2,int l1,int l2);
		/// <summary>
		/// récupération d'un message d'erreur de l'interface MCI windows
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int mciGetErrorString(int l1,StringBuilder s1,int l2);
		/// <summary>
		/// récupération du code d'identifiant d'un périphérique MCI
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern uint mciGetDeviceID(string lpstrName);

		/// <summary>
		/// utilisation d'une commande MCI avancée
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int mciSendCommand(uint wDeviceID, uint uMessage, uint dwParam1, ref MCI_WAVE_SET_PARMS dwParam2);
		/// <summary>
		/// Récupère le niveau du volume en cours
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int waveOutGetVolume(uint uDeviceID, int lpdwVolume);
		/// <summary>
		/// Définit le niveau du volume désiré
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int waveOutSetVolume(uint uDeviceID, uint lpdwVolume);

		
		/// <summary>
		/// declare the Sound System Play API
		/// </summary>
		[DllImport("winmm.dll")]
			public static extern int sndPlaySound(StringBuilder lpszSoundName,uint uFlags);
		
		/// <summary>
		/// Field order and widths must match the native MCI wave parameter block. Each ushort is
		/// padded by a reserved ushort so the fields stay 32-bit aligned.
		/// </summary>
		public struct MCI_WAVE_SET_PARMS
		{
			public uint dwCallback;
			public uint dwTimeFormat;
			public uint dwAudio;
			public uint wInput;
			public uint wOutput;
			public ushort wFormatTag;
			public ushort wReserved2;
			public ushort nChannels;
			public ushort wReserved3;
			public uint nSamplesPerSec;
			public uint nAvgBytesPerSec;
			public ushort nBlockAlign;
			public ushort wReserved4;
			public ushort wBitsPerSample;
			public ushort wReserved5;
		}
		
		ushort WAVE_FORMAT_PCM=1;
		uint MCI_WAVE_SET_FORMATTAG=0x00010000; 
		uint MCI_WAVE_SET_CHANNELS=0x00020000; 
		uint MCI_WAVE_SET_SAMPLESPERSEC=0x00040000; 
		uint MCI_WAVE_SET_AVGBYTESPERSEC=0x00080000; 
		uint MCI_WAVE_SET_BLOCKALIGN=0x00100000; 
		uint MCI_WAVE_SET_BITSPERSAMPLE=0x00200000; 
		uint MCI_SET= 0x0000080D;
		uint MCI_WAIT=0x00000002;


		public csSound()
		{
			// Capacity equals maximum capacity, and the lengths passed to the MCI calls (128 and
			// 1024) must stay in line with these sizes.
			errorBuffer = new StringBuilder(128, 128);
			recordBuffer = new StringBuilder(1024, 1024);
			pvolLevel = 128;
		}
		/// <summary>
		/// Retourner la longueur d'un mp3
		/// </summary>
		public double longueur()
		{
			// Only valid after Loadmp3, since the position object is null before that.
			return mp3position.Duration;
		}
		/// <summary>
		/// LOAD MP3 file
		/// </summary>
		/// <param name="args"></param>
		public void Loadmp3(string args)
		{
			// Each load builds a new graph; the old one is not stopped here, so call StopMp3Thread
			// first to silence it.
			graphManager=new FilgraphManager();
			mp3position=(IMediaPosition) graphManager;
			mp3control= (IMediaControl) graphManager;
			//Load the file
			mp3control.RenderFile(args);
		}
		/// <summary>
		/// Join a MP3
		/// </summary>
		/// <param name="args"></param>
		void PlayAMp3(string args)
		{
			Loadmp3(args);		
			mp3control.Run();
		}
		/// <summary>
		/// Join the Attribute Fichier MP3
		/// </summary>
		public void PlayMp3()
		{
			// Throws if PlayMp3 runs before PlayMp3InThread has set the file name.
			if (fichier.Length>0)
				PlayAMp3(fichier);
		}		
		/// <summary>
		/// Creat a new Thread and Play The Sound
		/// </summary>
		public void PlayMp3InThread(string fileName)
		{
			fichier=fileName;
			// Run only starts playback and returns, so this thread ends almost at once while the
			// sound keeps playing in the graph.
			MusicThread= new Thread(new ThreadStart(this.PlayMp3));
			MusicThread.Start();
		}
		/// <summary>
		/// If the File is Playing , Stop it
		/// </summary>
		public void StopMp3Thread()
		{
			if ( mp3control != null) mp3control.Stop();
		}
		/// <summary>
		/// Set the volume of the player.
		/// </summary>
		/// <param name="VolumeL"></param>
		/// <param name="VolumeR"></param>
		public void mciSetVolume(int VolumeL, int VolumeR)
		{
			int pvolume;
			// Packs the two levels into one double word, left in the low 16 bits and right in the
			// high 16. For example, L=3 and R=5 gives 0x00050003.
			pvolume = (VolumeR << 16) + VolumeL;
			// Opens a waveaudio device only to get an ID for waveOutSetVolume, then closes it
			// straight after.
			string temp = "open type waveaudio alias changevol";
			mciSendString(temp, recordBuffer, 1024, 0);
			pvolLevel = unchecked((uint)pvolume);
			uint tempDeviceID = mciGetDeviceID("changevol");
			waveOutSetVolume(tempDeviceID, pvolLevel);
			mciSendString("close changevol", errorBuffer, 128, 0);			
		}

		// Conversion wav en mp3
		/// <summary>
		/// convert a wav file in an other mp3 file
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="waitFlag"></param>
		public void mciConvertWavMP3(string fileName,Boolean waitFlag)
		{
			// Calls the external lame encoder at 32 kbps, resampled to 22.05 kHz in mono. The
			// output name takes the extension ".mp3" in place of the file's own.
			string param="-b 32 --resample 22.05 -m m \""+fileName+"\" \"" +Path.ChangeExtension(fileName, ".mp3") +"\"";
			ProcessStartInfo psi=new ProcessStartInfo();
			// lame.exe is found through the working directory or PATH, and Process.Start throws if
			// it is missing.
			psi.FileName = "\"lame.exe\"";
			psi.Arguments = param;
			psi.WindowStyle=ProcessWindowStyle.Minimized;
			Process p=Process.Start(psi);
			if (waitFlag==true) p.WaitForExit();
		}
		// Chargement d'un fichier en mémoire
		/// <summary>
		/// load a file to mci windows
		/// </summary>
		/// <param name="fileName"></param>
		public void mciWaveLoad(string fileName)
		{
			// The fixed alias mciWave means only one file can be loaded at a time. A second open
			// fails until mciWaveClose.
			string lpstrCommand="open \"" +fileName +"\" type waveaudio alias " + "mciWave";			
			int ret=mciSendString(lpstrCommand, errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}
		// Lancement de l'enregistrement
		/// <summary>
		/// start record
		/// </summary>
		/// <param name="bitspersample"></param>
		/// <param name="channels"></param>
		/// <param name="samplespersec"></param>
		public void mciRecord(int bitspersample,int channels,int samplespersec)
		{
			
			// Ouverture du fichier de son
			string lpstrCommand="open new type waveaudio alias myvoice";
			// The alias myvoice is shared with mciRecordparm, and opening it twice fails until it
			// is closed by mciRecordAbort or mciWaveSave.
			int ret=mciSendString(lpstrCommand, recordBuffer, 1024, 0);
			// On failure the message overwrites errorBuffer, and the method still goes on to the
			// next command.
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			// Paramétrage de l'enregistrement
			lpstrCommand="set myvoice bitspersample "+
				bitspersample.ToString()+
				" channels "+
				channels.ToString()+
				" samplespersec "+
				samplespersec.ToString() ;
			ret=mciSendString(lpstrCommand, errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			// Démarrage de l'enregistrement
			lpstrCommand="record myvoice";
			ret=mciSendString(lpstrCommand, recordBuffer, 1024, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}
		// Arrêt de l'enregistrement et fermeture sans le sauvegarder
		/// <summary>
		/// Stop Record
		/// </summary>
		public void mciRecordAbort()
		{
			mciSendString("stop myvoice", errorBuffer, 128, 0);
			mciSendString("close myvoice", errorBuffer, 128, 0);
		}
		// Sauvegarde du fichier
		/// <summary>
		/// save a file
		/// </summary>
		/// <param name="fileName"></param>
		public void mciWaveSave(string fileName)
		{
			// Recording must stop before save, and save must come before close, or the audio is
			// lost.
			int ret=mciSendString("stop myvoice", errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			string lpstrCommand="save myvoice \""+fileName+"\"";
			ret=mciSendString(lpstrCommand, errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			ret=mciSendString("close myvoice", errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}		
		/// <summary>
		/// Open the file and play it
		/// </summary>
		/// <param name="fileName"></param>
		public void sndPlayS(string fileName)
		{
			StringBuilder str = new StringBuilder();
			str.Append(fileName);
			// Asynchronous play returns at once, and a new sndPlaySound call cuts off the current
			// sound.
			const uint SND_ASYNC = 0x0001;
			sndPlaySound(str,SND_ASYNC);			
		}
		/// <summary>
		/// start play
		/// </summary>
		/// <param name="waitFlag"></param>
		public void mciWavePlay(Boolean waitFlag)
		{
			int ret;
			if (waitFlag==true)
				ret=mciSendString("play mciWave wait", errorBuffer, 128, 0);
			else
				ret=mciSendString("play mciWave", errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}
		/// <summary>
		/// close the file
		/// </summary>
		public void mciWaveClose()
		{
			int	ret=mciSendString("stop mciWave", errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			ret=mciSendString("close mciWave", errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}
		/// <summary>
		/// Record a file and parametre it
		/// </summary>
		/// <param name="fileName"></param>
		public void mciRecordparm(string fileName)
		{
			MCI_WAVE_SET_PARMS mciSetParams = new MCI_WAVE_SET_PARMS();
			mciSetParams.wFormatTag = WAVE_FORMAT_PCM;  //PCM standard
			mciSetParams.nChannels = 2;					//Two channel = stereo ... 1 = Mono
			mciSetParams.nSamplesPerSec = 44100;		// "quality" 44100 = CD Quality, loads of ss
			mciSetParams.nAvgBytesPerSec = 0;			//not used
			mciSetParams.nBlockAlign = 0;				//not used
			mciSetParams.wBitsPerSample = 16;			//bits per sample - 16 = CD Quality, loads of ss
			// Example: 16/8 × 2 × 44100 = 176400 bytes per second, with a block align of 4.
			// Integer division means bit depths under 8 would give 0.
			mciSetParams.nAvgBytesPerSec = Convert.ToUInt32((mciSetParams.wBitsPerSample/8 * mciSetParams.nChannels * mciSetParams.nSamplesPerSec)); 
			mciSetParams.nBlockAlign = Convert.ToUInt16((mciSetParams.wBitsPerSample/8 * mciSetParams.nChannels));

			string lpstrCommand="open new type waveaudio alias myvoice";
			
			int ret=mciSendString(lpstrCommand, errorBuffer, 128, 0);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
			// The alias must already be open; if the open above failed, the device ID is 0.
			uint tempDeviceID = mciGetDeviceID("myvoice");
				// Every listed flag names a field that must be set, and MCI_WAIT blocks until the
				// device applies them.
				ret=mciSendCommand(tempDeviceID, MCI_SET, MCI_WAIT | MCI_WAVE_SET_FORMATTAG | MCI_WAVE_SET_BITSPERSAMPLE | MCI_WAVE_SET_CHANNELS | MCI_WAVE_SET_SAMPLESPERSEC | MCI_WAVE_SET_AVGBYTESPERSEC | MCI_WAVE_SET_BLOCKALIGN, ref mciSetParams);
			if (ret!=0) mciGetErrorString(ret, errorBuffer, 128);
		}
	}
}

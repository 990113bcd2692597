// Stand-in for QuartzTypeLib, the DirectShow COM interop (quartz.dll, a Windows sound device API)
// that csSound plays its mp3 files through. It plays nothing: it only takes the file as the real
// graph would, so csSound and GfxMainForm.PlayASound run.
using System;
using System.IO;

namespace QuartzTypeLib
{
	public interface IMediaControl
	{
		void RenderFile(string strFilename);
		void Run();
		void Stop();
	}

	public interface IMediaPosition
	{
		double Duration { get; }
	}

	public class FilgraphManager : IMediaControl, IMediaPosition
	{
		private string fichier;

		/// <summary>
		/// A missing file fails, as the real graph does.
		/// </summary>
		public void RenderFile(string strFilename)
		{
			if (!File.Exists(strFilename))
				throw new FileNotFoundException("Fichier introuvable", strFilename);
			fichier = strFilename;
		}

		public void Run()
		{
		}

		public void Stop()
		{
		}

		public double Duration
		{
			get { return 0.0; }
		}
	}
}

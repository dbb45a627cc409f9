using MelreRo.FenneVex.Common;
using System;

namespace MelreRo.FenneVex.App.UpdateInfo
{
	public class ApplicationInfo
	{
		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 入口文件
		/// </summary>
		public string EntryPoint
		{
			get;
			set;
		}

		/// <summary>
		/// 版本
		/// </summary>
		public string Version
		{
			get;
			set;
		}

		public bool IsStart
		{
			get;
			set;
		}

		//大小
		public double Size
		{
			get;
			set;
		}
	}

	public class AutoUpdaterInfo
	{
		public string id
		{
			get;
			set;
		}

		public string addtime
		{
			get;
			set;
		}

		/// <summary>
		/// 版本号，用于显示
		/// </summary>
		public string version
		{
			get;
			set;
		}

		//更新描述
		public string desc
		{
			get;
			set;
		}

		/// <summary>
		/// 版本号，用于检测
		/// </summary>
		public string versionCode
		{
			get;
			set;
		}

		/// <summary>
		/// 下载地址
		/// </summary>
		public string downurl
		{
			get;
			set;
		}

		/// <summary>
		/// 更新类别
		/// </summary>
		public string updatecate
		{
			get;
			set;
		}

		/// <summary>
		/// Size and hash stay strings here, unlike the numeric Size on ApplicationInfo and
		/// FileItem.
		/// </summary>
		public string file_size
		{
			get;
			set;
		}

		public string file_md5
		{
			get;
			set;
		}

		public string exclude_versionCode
		{
			get;
			set;
		}
	}

	public class FileItem
	{
		/// <summary>
		/// 版本
		/// </summary>
		public string Version
		{
			get;
			set;
		}

		/// <summary>
		/// 文件名称
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 文件url路径
		/// </summary>
		public string Url
		{
			get;
			set;
		}

		/// <summary>
		/// 大小
		/// </summary>
		public float Size
		{
			get;
			set;
		}

		/// <summary>
		/// 是否强制覆盖
		/// </summary>
		public bool IsCover
		{
			get;
			set;
		}

		/// <summary>
		/// 是否不覆盖
		/// </summary>
		public bool IsIgnore
		{
			get;
			set;
		}

		private string _savePath;

		/// <summary>
		/// 保存路径
		/// </summary>
		public string SavePath
		{
			// Empty or whitespace gives "\\". Forward slashes become backslashes, so "bin/x86"
			// reads "bin\\x86". The setter stores the raw value.
			get
			{
				if (string.IsNullOrWhiteSpace(_savePath))
				{
					return "\\";
				}
				if (_savePath.Contains("/"))
				{
					return _savePath.Replace("/", "\\");
				}
				return _savePath;
			}
			set
			{
				_savePath = value;
			}
		}
	}
}

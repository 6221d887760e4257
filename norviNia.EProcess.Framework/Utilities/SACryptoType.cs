using System.Security.Cryptography;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// 表示加密算法的类型
	/// </summary>
	public enum SACryptoType
	{
		/// <summary>
		/// DES加密方式
		/// </summary>
		DES,
		/// <summary>
		/// RC2加密方式
		/// </summary>
		RC2,
		/// <summary>
		/// Rijndael加密方式
		/// </summary>
		Rijndael,
		/// <summary>
		/// 3_DES加密方式
		/// </summary>
		TripleDES
	}
}

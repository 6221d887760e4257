using System;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace norviNia.EProcess.Framework.Utilities
{
	/// <summary>
	/// SACryptoType 定义了可用的加密服务提供程序（CSP）的类型。
	/// </summary>
	public enum SACryptoType
	{
		/// <summary>
		/// DESCryptoServiceProvider 的实例。
		/// </summary>
		DES,
		/// <summary>
		/// RC2CryptoServiceProvider 的实例。
		/// </summary>
		RC2,
		/// <summary>
		/// RijndaelManaged 的实例。
		/// </summary>
		Rijndael,
		/// <summary>
		/// TripleDESCryptoServiceProvider 的实例。
		/// </summary>
		TripleDES
	}
	/// <summary>
	/// SACryptography 类定义了加密和解密方法。
	/// </summary>
	public class SACryptography
	{
		private SymmetricAlgorithm provider;
		/// <summary>
		/// 初始化 SACryptography 类的新实例。
		/// </summary>
		public SACryptography():this(SACryptoType.Rijndael)
		{
		}
		/// <summary>
		/// 根据指定的对称算法类型，使用此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法类型。</param>
		public SACryptography(SACryptoType type)
		{
			provider=this.Create(type);
			provider.GenerateKey();
			provider.GenerateIV();				
		}
		/// <summary>
		/// 根据指定的对称算法，使用密钥长度和此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法。</param>
		/// <param name="keySize">密钥的长度 (以字节为单位)。</param>
		/// <exception cref="ArgumentException">密钥长度不受指定的对称算法支持。</exception>
		public SACryptography(SACryptoType type,int keySize)
		{
			provider=this.Create(type);
			if(!provider.ValidKeySize(keySize*8)) 
				throw new ArgumentException("Invalid key size.");
			provider.KeySize=keySize*8;
			provider.GenerateKey();
			provider.GenerateIV();				
		}
		/// <summary>
		/// 根据指定的对称算法和字符串形式的初始化向量 (IV)，使用此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法。</param>
		/// <param name="strIV">长度必须相同。</param>
		public SACryptography(SACryptoType type,string strIV):this(type,Convert.FromBase64String(strIV))
		{
		}
		/// <summary>
		/// 根据指定的对称算法和字节型数组的初始化向量 (IV)，使用此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法。</param>
		/// <param name="byteIV">长度必须相同。</param>
		public SACryptography(SACryptoType type,byte[] byteIV)
		{
			provider=this.Create(type);
			provider.GenerateKey();
			provider.IV=byteIV;				
		}
		/// <summary>
		/// 根据指定的对称算法、密钥长度和字符串形式的初始化向量 (IV)，使用此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法。</param>
		/// <param name="keySize">密钥的长度 (以字节为单位)。</param>
		/// <param name="strIV">长度必须相同。</param>
		/// <exception cref="ArgumentException">密钥长度不受指定的对称算法支持。</exception>
		public SACryptography(SACryptoType type,int keySize,string strIV):this(type,keySize,Convert.FromBase64String(strIV))
		{
		}
		/// <summary>
		/// 根据指定的对称算法、密钥长度和字节型数组的初始化向量 (IV)，使用此实现提供的默认属性初始化 SACryptography 类的新实例。
		/// </summary>
		/// <param name="type">对称算法。</param>
		/// <param name="keySize">密钥的长度 (以字节为单位)。</param>
		/// <param name="byteIV">长度必须相同。</param>
		/// <exception cref="ArgumentException">密钥长度不受指定的对称算法支持。</exception>
		public SACryptography(SACryptoType type,int keySize,byte[] byteIV)
		{
			provider=this.Create(type);
			if(!provider.ValidKeySize(keySize*8)) 
				throw new ArgumentException("Invalid key size.");
			provider.KeySize=keySize*8;
			provider.GenerateKey();
			provider.IV=byteIV;				
		}
		/// <summary>
		/// 用对称算法加密指定字符串。
		/// </summary>
		/// <param name="s">要加密的字符串。</param>
		/// <returns>包含加密字符的字符串。</returns>
		public string EncryptString(string s)
		{
			return this.EncryptString(s,this.provider.Key);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，用对称算法加密指定字符串。
		/// </summary>
		/// <param name="s">要加密的字符串。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <returns>包含加密字符的字符串。</returns>
		public string EncryptString(string s,string strKey)
		{
			return this.EncryptString(s,Convert.FromBase64String(strKey));
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，用对称算法加密指定字符串。
		/// </summary>
		/// <param name="s">要加密的字符串。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <returns>包含加密字符的字符串。</returns>
		public string EncryptString(string s,byte[] byteKey)
		{
			if(s==null) return null;
			ICryptoTransform encryptor=null;
			MemoryStream ms=null;
			CryptoStream cs=null;
			byte[] cryptoByte=null;
			try
			{
				encryptor=this.provider.CreateEncryptor(byteKey,this.provider.IV);
				cryptoByte=Encoding.UTF8.GetBytes(s);
				ms=new MemoryStream();
				cs=new CryptoStream(ms,encryptor,CryptoStreamMode.Write);
				cs.Write(cryptoByte,0,cryptoByte.Length);  
				cs.FlushFinalBlock();
				cs.Close();
				return Convert.ToBase64String(ms.ToArray());
			}
			catch(Exception err)
			{
				MessageBox.Show("加密失败，详细信息：\r\n"+err.Message,"流程编辑器提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return null;
			}
		}
		/// <summary>
		/// 用对称算法解密指定字符串。
		/// </summary>
		/// <param name="s">要解密的字符串。</param>
		/// <returns>解密后的字符串。</returns>
		public string DecryptString(string s)
		{
			return this.DecryptString(s,this.provider.Key);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，用对称算法解密指定字符串。
		/// </summary>
		/// <param name="s">要解密的字符串。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <returns>解密后的字符串。</returns>
		public string DecryptString(string s,string strKey)
		{
			return this.DecryptString(s,Convert.FromBase64String(strKey));
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，用对称算法解密指定字符串。
		/// </summary>
		/// <param name="s">要解密的字符串。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <returns>解密后的字符串。</returns>
		public string DecryptString(string s,byte[] byteKey)
		{
			if(s==null) return null;
			ICryptoTransform decryptor=null;
			MemoryStream ms=null;
			CryptoStream cs=null;
			byte[] cryptoByte=null;
			try
			{
				decryptor=this.provider.CreateDecryptor(byteKey,this.provider.IV);
				cryptoByte=Convert.FromBase64String(s);
				ms=new MemoryStream();
				cs=new CryptoStream(ms,decryptor,CryptoStreamMode.Write);
				cs.Write(cryptoByte,0,cryptoByte.Length);  
				cs.FlushFinalBlock();
				cs.Close();
				return Encoding.UTF8.GetString(ms.ToArray());
			}
			catch(Exception err)
			{
				err=null;
				return null;
			}
		}
		/// <summary>
		/// 用对称算法加密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要加密的字节型数组。</param>
		/// <returns>包含加密字符的字节型数组。</returns>
		public byte[] EncryptBytes(byte[] buffer)
		{
			return this.EncryptBytes(buffer,this.provider.Key);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，用对称算法加密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要加密的字节型数组。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <returns>包含加密字符的字节型数组。</returns>
		public byte[] EncryptBytes(byte[] buffer,string strKey)
		{
			return this.EncryptBytes(buffer,Convert.FromBase64String(strKey));
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，用对称算法加密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要加密的字节型数组。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <returns>包含加密字符的字节型数组。</returns>
		public byte[] EncryptBytes(byte[] buffer,byte[] byteKey)
		{
			if(buffer==null) return null;
			ICryptoTransform encryptor=null;
			MemoryStream ms=null;
			CryptoStream cs=null;
			try
			{
				encryptor=this.provider.CreateEncryptor(byteKey,this.provider.IV);
				ms=new MemoryStream();
				cs=new CryptoStream(ms,encryptor,CryptoStreamMode.Write);
				cs.Write(buffer,0,buffer.Length);  
				cs.FlushFinalBlock();
				cs.Close();
				return ms.ToArray();
			}
			catch(Exception err)
			{
				MessageBox.Show("加密失败，详细信息：\r\n"+err.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return null;
			}
		}
		/// <summary>
		/// 用对称算法解密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要解密的字节型数组。</param>
		/// <returns>解密后的字节型数组。</returns>
		public byte[] DecryptBytes(byte[] buffer)
		{
			return this.DecryptBytes(buffer,this.provider.Key);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，用对称算法解密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要解密的字节型数组。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <returns>解密后的字节型数组。</returns>
		public byte[] DecryptBytes(byte[] buffer,string strKey)
		{
			return this.DecryptBytes(buffer,Convert.FromBase64String(strKey));
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，用对称算法解密指定字节型数组。
		/// </summary>
		/// <param name="buffer">要解密的字节型数组。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <returns>解密后的字节型数组。</returns>
		public byte[] DecryptBytes(byte[] buffer,byte[] byteKey)
		{
			if(buffer==null) return null;
			ICryptoTransform decryptor=null;
			MemoryStream ms=null;
			CryptoStream cs=null;
			try
			{
				decryptor=this.provider.CreateDecryptor(byteKey,this.provider.IV);
				ms=new MemoryStream();
				cs=new CryptoStream(ms,decryptor,CryptoStreamMode.Write);
				cs.Write(buffer,0,buffer.Length);  
				cs.FlushFinalBlock();
				cs.Close();
				return ms.ToArray();
			}
			catch(Exception err)
			{
				err=null;
				return null;
			}
		}
		/// <summary>
		/// 根据指定加密服务提供程序（CSP）的类型，使用所有默认属性初始化一个 SymmetricAlgorithm 类的新实例。
		/// </summary>
		/// <param name="type">指定的加密服务提供程序（CSP）的类型。</param>
		/// <returns>用该类创建的加密对象。</returns>
		private SymmetricAlgorithm Create(SACryptoType type)
		{
			switch(type)
			{
				case SACryptoType.DES:
					return new DESCryptoServiceProvider();
				case SACryptoType.RC2:
					return new RC2CryptoServiceProvider();
				case SACryptoType.Rijndael:
					return new RijndaelManaged();
				case SACryptoType.TripleDES:
					return new TripleDESCryptoServiceProvider();
				default:
					return null;
			}
		}
		/// <summary>
		/// 加密文件。
		/// </summary>
		/// <param name="inFileName">要加密的文件。</param>
		/// <param name="outFileName">加密后的文件。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool EncryptFile(string inFileName,string outFileName,out string err)
		{
			return this.EncryptFile(inFileName,outFileName,this.provider.Key,out err);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，加密文件。
		/// </summary>
		/// <param name="inFileName">要加密的文件。</param>
		/// <param name="outFileName">加密后的文件。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool EncryptFile(string inFileName,string outFileName,string strKey,out string err)
		{
			return this.EncryptFile(inFileName,outFileName,Convert.FromBase64String(strKey),out err);
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，加密文件。
		/// </summary>
		/// <param name="inFileName">要加密的文件。</param>
		/// <param name="outFileName">加密后的文件。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool EncryptFile(string inFileName,string outFileName,byte[] byteKey,out string err)
		{
			FileStream inStream = null;
			FileStream outStream = null;
			err="";
			try
			{
				inStream = File.Open(inFileName, FileMode.Open, FileAccess.Read);
			}
			catch(Exception ex)
			{
				err = ex.Message;
				return false;
			}
			try 
			{
				outStream = File.Open(outFileName, FileMode.Create, FileAccess.Write);
			}
			catch(Exception ex)
			{
				err = ex.Message;
				inStream.Close();
				return false;
			}
			byte[] buffer = new byte[512];
		
			long	reallen = inStream.Length;
			long	totallen = 0;
			ICryptoTransform encryptor = null;
			CryptoStream cs = null;
			int len;

			try 
			{
				encryptor = this.provider.CreateEncryptor(byteKey, this.provider.IV);
				cs = new CryptoStream(outStream, encryptor, CryptoStreamMode.Write);
				while(totallen < reallen) 
				{
					len = inStream.Read(buffer, 0, 512);
					cs.Write(buffer , 0 ,len);
					totallen += len;
				}
				cs.Close();
				return true;
			}
			catch(Exception ex)
			{
				err = ex.Message;
			}
			finally
			{
				inStream.Close();
				outStream.Close();
			}
			return false;
		}
		/// <summary>
		/// 解密文件。
		/// </summary>
		/// <param name="inFileName">要解密的文件。</param>
		/// <param name="outFileName">解密后的文件。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool DecryptFile(string inFileName,string outFileName,out string err)
		{
			return this.DecryptFile(inFileName,outFileName,this.provider.Key,out err);
		}
		/// <summary>
		/// 根据指定字符串形式的密钥，解密文件。
		/// </summary>
		/// <param name="inFileName">要解密的文件。</param>
		/// <param name="outFileName">解密后的文件。</param>
		/// <param name="strKey">长度必须有效。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool DecryptFile(string inFileName,string outFileName,string strKey,out string err)
		{
			return this.DecryptFile(inFileName,outFileName,Convert.FromBase64String(strKey),out err);
		}
		/// <summary>
		/// 根据指定字节型数组形式的密钥，解密文件。
		/// </summary>
		/// <param name="inFileName">要解密的文件。</param>
		/// <param name="outFileName">解密后的文件。</param>
		/// <param name="byteKey">长度必须有效。</param>
		/// <param name="err">出错信息。</param>
		/// <returns>成功为 true；失败为 false。</returns>
		public bool DecryptFile(string inFileName,string outFileName,byte[] byteKey,out string err)
		{
			FileStream inStream = null;
			FileStream outStream = null;
			err="";
			try 
			{
				inStream = File.Open(inFileName, FileMode.Open, FileAccess.Read);
			}
			catch(Exception ex)
			{
				err = ex.Message;
				return false;
			}
			try 
			{
				outStream = File.Open(outFileName, FileMode.Create, FileAccess.Write);
			}
			catch(Exception ex)
			{
				err = ex.Message;
				inStream.Close();
				return false;
			}
			byte[] buffer = new byte[512];
		
			long	reallen = inStream.Length;
			long	totallen = 0;
			ICryptoTransform decryptor = null;
			CryptoStream cs = null;
			int len;
			try 
			{
				decryptor = this.provider.CreateDecryptor(byteKey, this.provider.IV);
				cs = new CryptoStream(outStream, decryptor, CryptoStreamMode.Write);
				while(totallen < reallen) 
				{
					len = inStream.Read(buffer, 0, 512);
					cs.Write(buffer , 0 ,len);
					totallen += len;
				}
				cs.Close();
				return true;
			}
			catch
			{
				err = "非法解密。";
			}
			finally
			{
				inStream.Close();
				outStream.Close();
			}
			return false;
		}
		/// <summary>
		/// 生成一个字节型的随机密钥。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <returns>随机密钥。</returns>
		public byte[] GenerateKey(SACryptoType type)
		{
			SymmetricAlgorithm serviceProvider=this.Create(type);
			serviceProvider.GenerateKey();
			return serviceProvider.Key;
		}
		/// <summary>
		/// 生成一个指定长度、字节型的随机密钥。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <param name="keySize">密钥的长度 (以字节为单位)。</param>
		/// <returns>随机密钥。</returns>
		public byte[] GenerateKey(SACryptoType type,int keySize)
		{
			SymmetricAlgorithm serviceProvider=this.Create(type);
			if(!serviceProvider.ValidKeySize(keySize*8)) 
				throw new ArgumentException("Invalid key size.");
			serviceProvider.KeySize=keySize*8;
			serviceProvider.GenerateKey();
			return serviceProvider.Key;
		}
		/// <summary>
		/// 生成一个字符串形式的随机密钥。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <returns>随机密钥。</returns>
		public string GenerateKeyString(SACryptoType type)
		{
			return Convert.ToBase64String(GenerateKey(type));
		}
		/// <summary>
		/// 生成一个指定长度、字符串形式的随机密钥。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <param name="keySize">密钥的长度 (以字节为单位)。</param>
		/// <returns>随机密钥。</returns>
		public string GenerateKeyString(SACryptoType type,int keySize)
		{
			return Convert.ToBase64String(GenerateKey(type,keySize));
		}
		/// <summary>
		/// 生成一个字节型数组的随机向量。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <returns>随机向量。</returns>
		public byte[] GenerateIV(SACryptoType type)
		{
			SymmetricAlgorithm serviceProvider=this.Create(type);
			serviceProvider.GenerateIV();
			return serviceProvider.IV;
		}
		/// <summary>
		/// 生成一个字符串形式的随机向量。
		/// </summary>
		/// <param name="type">加密服务提供程序（CSP）类型。</param>
		/// <returns>随机向量。</returns>
		public string GenerateIVString(SACryptoType type)
		{
			return Convert.ToBase64String(GenerateIV(type));
		}
		/// <summary>
		/// 用 SACryptoType 枚举类型获取加密服务提供程序（CSP）的类型。
		/// </summary>
		public SACryptoType CryptoType
		{
			get
			{
				Type type=this.provider.GetType();
				if(type==typeof(DESCryptoServiceProvider)) return SACryptoType.DES;
				if(type==typeof(RC2CryptoServiceProvider)) return SACryptoType.RC2;
				if(type==typeof(RijndaelManaged)) return SACryptoType.Rijndael;
				if(type==typeof(TripleDESCryptoServiceProvider)) return SACryptoType.TripleDES;
				return SACryptoType.DES;
			}
		}
		/// <summary>
		/// 获取密钥的长度（以字节为单位）。
		/// </summary>
		public int KeySize
		{
			get
			{
				return this.provider.KeySize/8;
			}
		}
		/// <summary>
		/// 获取对称算法的密钥。
		/// </summary>
		public byte[] Key
		{
			get
			{
				return this.provider.Key;
			}
		}
		/// <summary>
		/// 获取对称算法的初始化向量（IV）。
		/// </summary>
		public byte[] IV
		{
			get
			{
				return this.provider.IV;
			}
		}
		/// <summary>
		/// 获取字符串形式的对称算法的密钥。
		/// </summary>
		public string KeyString
		{
			get
			{
				return Convert.ToBase64String(this.provider.Key);
			}
		}
		/// <summary>
		/// 获取字符串形式的对称算法的初始化向量（IV）。
		/// </summary>
		public string IVString
		{
			get
			{
				return Convert.ToBase64String(this.provider.IV);
			}
		}
		/// <summary>
		/// 获取数组形式的密钥长度（以字节为单位）。
		/// </summary>
		public int[] ValidKeySizes
		{
			get
			{
				ArrayList list=new ArrayList();
				foreach(KeySizes sizes in this.provider.LegalKeySizes)
				{
					int i=sizes.MinSize;
					do
					{
						list.Add(i/8);
						i+=sizes.SkipSize;
					}
					while(sizes.SkipSize>0&&i<=sizes.MaxSize);
				}
				return (int[])list.ToArray(typeof(int));
			}
		}
	}
}

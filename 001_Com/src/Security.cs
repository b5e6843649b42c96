/*
 * Encrypts and decrypts strings with DES using one fixed key and IV shared by every instance.
 * Crypt does the work for all four public methods and builds a new provider on each call.
 * Passwords travel as Base64 and query strings as uppercase hex, and each decrypt method reverses
 * only its own encrypt method. CUserKey inherits all of this unchanged.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com
{
	/// <summary>
	/// Security 密码与查询字符串的加密和解密
	/// </summary>
	public class Security
	{
		/// <summary>
		/// Eight ASCII characters give the eight bytes DES needs for both the key and the IV.
		/// </summary>
		private static byte[] m_Key=Encoding.ASCII.GetBytes("ComSite2");
		private static byte[] m_IV=Encoding.ASCII.GetBytes("ComPage2");

		public Security()
		{
		}

		//DES 加密或解密
		private byte[] Crypt(byte[] data,bool encrypt)
		{
			DESCryptoServiceProvider des=new DESCryptoServiceProvider();
			ICryptoTransform t=encrypt?des.CreateEncryptor(m_Key,m_IV):des.CreateDecryptor(m_Key,m_IV);
			return t.TransformFinalBlock(data,0,data.Length);
		}

		//加密密码
		public string EncryptPassWord(string text)
		{
			return Convert.ToBase64String(Crypt(Encoding.UTF8.GetBytes(text),true));
		}

		//解密密码，没有密文时返回null
		public string DecryptPassWord(string text)
		{
			// Both null and an empty string return null, so callers can test for null alone.
			if(text==null || text=="")
				return null;
			return Encoding.UTF8.GetString(Crypt(Convert.FromBase64String(text),false));
		}

		//加密查询字符串，结果只含十六进制字符，可直接放在URL中
		public string EncryptQueryString(string text)
		{
			StringBuilder sb=new StringBuilder();
			foreach(byte b in Crypt(Encoding.UTF8.GetBytes(text),true))
				sb.Append(b.ToString("X2"));
			return sb.ToString();
		}

		//解密查询字符串
		public string DecryptQueryString(string text)
		{
			// Every two hex characters become one byte, so "0A1F" gives two bytes, and an odd
			// trailing character is dropped.
			byte[] data=new byte[text.Length/2];
			for(int i=0;i<data.Length;i++)
				data[i]=Convert.ToByte(text.Substring(i*2,2),16);
			return Encoding.UTF8.GetString(Crypt(data,false));
		}
	}

	/// <summary>
	/// CUserKey 认证码的解密，与密码的解密相同
	/// </summary>
	public class CUserKey:Security
	{
	}
}

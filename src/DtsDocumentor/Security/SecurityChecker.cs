using System;
using System.Security.Cryptography;
using System.Text;

using DtsDocumentor.Config;

namespace DtsDocumentor.Security
{
	/// <summary>
	/// Tells a registered copy from the evaluation version.
	/// A registration key is an RSA signature of the registered name; it is verified
	/// against the public key below, whose private half is not part of the program.
	/// </summary>
	public class SecurityChecker
	{
		private const string PublicKey = "<RSAKeyValue><Modulus>0EpICEVI8Kv8iS/e1jQSqOreNDVheizXLfDTEN/7uH/+f+rfSV4f2jYGdTOz7b3z+LqMfHRk3T5oEcJO2EDm2xUuB9sI5mG6YMM/qCoMEY5k3HtQU/9/KoCXq1RmnmQTUI63/9syjWdg5TAWxuIKSmt6SYkgp3vH8yQnDczlCBsaxJgMDFoLEh/nNKljdv8Cq8VuKbyXvMybV6cLZCyZezPNa6JX3o+s9jxBG7fZ3A0n3SlR0752vJWW6emJ/PxRQJfCtIxOoaDl1w6AWLUpr7HFlPqhgXCJtthBVnzBdJZ3dj6QuQcoyqmTRY57CsJFSi1UfQUpji6pAlESqVlPRQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		/// <summary>
		/// true only for a stored registration whose key checks out for its name
		/// </summary>
		public static bool IsLicensed()
		{
			Configuration config = ConfigManager.GetInstance();
			return IsValidKey(config.RegisteredName, config.RegistrationKey);
		}

		public static bool IsValidKey(string name, string key)
		{
			if(name==null || name.Trim()==String.Empty || key==null || key.Trim()==String.Empty) return false;
			try
			{
				using(RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
				{
					rsa.FromXmlString(PublicKey);
					return rsa.VerifyData(Encoding.UTF8.GetBytes(name.Trim()), "SHA256", Convert.FromBase64String(key.Trim()));
				}
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(string.Format("Unable to check the registration key:{0}", ex.Message));
				return false;
			}
		}
	}
}

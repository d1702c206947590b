using System;
using System.Text;
using System.Runtime.InteropServices;

namespace IconDeveloper
{
	/* This class implements the 'time-duration by value' model for application expiration: i.e., the
	 * user is granted some number (e.g. 10) of days, and after this time has passed, the application
	 * will expire. */
	internal static class TrialExpirationManager
	{
		#region Constants
		/// <summary>
		/// These two access flags are combined into the mask that LsaOpenPolicy receives.
		/// </summary>
		private const int POLICY_GET_PRIVATE_INFORMATION = 0x00000004;

		private const int POLICY_CREATE_SECRET = 0x00000020;

		private const int STATUS_SUCCESS = 0x00000000;
		private const uint STATUS_OBJECT_NAME_NOT_FOUND = 0xc0000034;
		#endregion Constants

		#region Private Nested Class(es)
		[StructLayout(LayoutKind.Sequential)]
		internal class LSA_UNICODE_STRING_CLASS
		{
			internal Int16 Length;
			internal Int16 MaximumLength;
			internal IntPtr Buffer;
		}
		#endregion Private Nested Class(es)

		#region Private Structs
		internal struct LSA_OBJECT_ATTRIBUTES
		{
			internal UInt32 Length;
			internal IntPtr RootDirectory;
			internal LSA_UNICODE_STRING ObjectName;
			internal Int64 Attributes;
			internal IntPtr SecurityDescriptor;
			internal IntPtr SecurityQualityOfService;
		}

		internal struct LSA_UNICODE_STRING
		{
			internal Int16 Length;
			internal Int16 MaximumLength;
			internal IntPtr Buffer;
		}
		#endregion Private Structs

		#region P/Invoke Declarations
		[DllImport("advapi32.dll", PreserveSig = true)]
		private static extern int LsaOpenPolicy(IntPtr SystemName, ref LSA_OBJECT_ATTRIBUTES ObjectAttributes, int DesiredAccess, ref IntPtr PolicyHandle);

		[DllImport("advapi32.dll", PreserveSig = true)]
		private static extern int LsaClose(IntPtr ObjectHandle);

		[DllImport("advapi32.dll", PreserveSig = true)]
		private static extern int LsaStorePrivateData(IntPtr ObjectHandle, ref LSA_UNICODE_STRING KeyName, ref LSA_UNICODE_STRING PrivateData);

		[DllImport("advapi32.dll", PreserveSig = true)]
		private static extern int LsaRetrievePrivateData(IntPtr ObjectHandle, ref LSA_UNICODE_STRING KeyName, out IntPtr PrivateData);

		[DllImport("advapi32.dll", EntryPoint = "LsaStorePrivateData", PreserveSig = true)]
		private static extern int LsaClearPrivateData(IntPtr ObjectHandle, ref LSA_UNICODE_STRING KeyName, IntPtr PrivateData);

		[DllImport("advapi32.dll", PreserveSig = true)]
		private static extern int LsaFreeMemory(IntPtr Buffer);
		#endregion P/Invoke Declarations

		#region Public Interface
		/* Indicates whether the trial period has expired. */
		public static bool IsTrialExpired()
		{
			/* Get the (Start Date) value which has been stored privately. */
			String oldDateString = null;

			LSA_OBJECT_ATTRIBUTES objAttr = new LSA_OBJECT_ATTRIBUTES();
			IntPtr lsaPolicyHandle = IntPtr.Zero;

			/* Attempt to open the private storage registry on this computer. */
			if (LsaOpenPolicy(IntPtr.Zero, ref objAttr, (POLICY_GET_PRIVATE_INFORMATION + POLICY_CREATE_SECRET), ref lsaPolicyHandle) == STATUS_SUCCESS)
			{
				/* "Open" the storage area to retrieve Date. */
				LSA_UNICODE_STRING lsaKeyName = new LSA_UNICODE_STRING();
				lsaKeyName.Buffer = Marshal.StringToHGlobalUni("${8D3B4F26-D476-4ac8-9313-03D7BDD5C180}");
				int keyLength = "${8D3B4F26-D476-4ac8-9313-03D7BDD5C180}".Length;
				// LSA string lengths are in bytes: Length excludes the terminator, while
				// MaximumLength includes it.
				lsaKeyName.Length = (short)(keyLength * UnicodeEncoding.CharSize);
				lsaKeyName.MaximumLength = (short)((keyLength + 1) * UnicodeEncoding.CharSize);
				LSA_UNICODE_STRING_CLASS lsaStorage = new LSA_UNICODE_STRING_CLASS();
				IntPtr pLsaStorage = IntPtr.Zero;

				int setResult = LsaRetrievePrivateData(lsaPolicyHandle, ref lsaKeyName, out pLsaStorage);

				// A missing key means this is the first launch; any other failure leaves the date
				// unset, so the trial is treated as not expired.
				if (setResult != unchecked((int)STATUS_OBJECT_NAME_NOT_FOUND))
				{
					if (setResult == STATUS_SUCCESS)
					{
						if (pLsaStorage != IntPtr.Zero)
						{
							Marshal.PtrToStructure(pLsaStorage, lsaStorage);
							if (lsaStorage.Buffer != IntPtr.Zero)
							{
								if (lsaStorage.Length > 0)
								{
									// The stored text includes its trailing null, so one char is
									// dropped: a 12-char date stored as 26 bytes reads back as 26
									// / 2 - 1 = 12 chars.
									oldDateString = Marshal.PtrToStringUni(lsaStorage.Buffer, lsaStorage.Length / sizeof(char) - 1);
								}
								LsaFreeMemory(pLsaStorage);
							}
						}
					}
				}
				else
				{
					/* Save the current (first launch) date. */
					LSA_UNICODE_STRING lsaStorage2 = new LSA_UNICODE_STRING();

					// Written in the current culture's format and read back with TryParse in the
					// same culture; a culture change can make it unparsable, which counts as not
					// expired.
					string dateString = DateTime.Now.ToString();

					// The null terminator is part of the stored data and counted in Length, which
					// the read side relies on.
					lsaStorage2.Buffer = Marshal.StringToHGlobalUni(dateString + '\0');
					int dateLength = dateString.Length + 1;
					lsaStorage2.Length = (Int16)(dateLength * UnicodeEncoding.CharSize);
					lsaStorage2.MaximumLength = lsaStorage2.Length;

					LsaStorePrivateData(lsaPolicyHandle, ref lsaKeyName, ref lsaStorage2);
					Marshal.FreeHGlobal(lsaStorage2.Buffer);
				}

				/* Close the policy. */
				LsaClose(lsaPolicyHandle);
			} // Else, fail silently

			/* If we were unable to open the registry, or transfer the information, then we'll just try
			 * this again another time. */
			if (oldDateString != null)
			{
				DateTime startDate;
				if (DateTime.TryParse(oldDateString, out startDate))
				{
					if (startDate != DateTime.MinValue)
					{
						/* Get the current time. */
						DateTime currentTime = DateTime.Now;
						// Expired after 30 days, or when the clock is set more than 23 hours
						// before the stored start date.
						if (currentTime > startDate + new TimeSpan(30, 0, 0, 0) || currentTime < startDate - new TimeSpan(23, 0, 0))
							return true;
					}
				}
			}

			return false;
		}
		#endregion Public Interface
	}
}

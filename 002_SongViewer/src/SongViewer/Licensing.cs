/*
 * Decides the application's licence state and creates new licences, recording the results in
 * shared fields on Utilities (status, type, expiry date, licensed-user and trial-granted flags).
 * License_Check reads the stored licence data and validates its key against keys derived from a
 * hardware disk serial and the current Windows user SID. If the stored key matches only the older
 * serial-only format, the licence is rewritten with the newer key. Create_License builds a fresh
 * key and expiry date; non-trial licences are saved directly, while a trial is saved only after a
 * server, posted through ApiClient, grants it.
 */
using DocumentFormat.OpenXml.Vml;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Text.Json;


namespace SongViewer
{
  /// <summary>
  /// All state is static, so results from the last License_Check or Create_License call stay
  /// visible to any later reader of Utilities and of the two trial flags below.
  /// </summary>
  public static class Licensing
  {
    private static readonly ILog LogThis = LogManager.GetLogger(
      System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    // ----------------------------------------------------------
    // Trial registration state
    // ----------------------------------------------------------
    public static bool TrialAlreadyUsed { get; private set; } = false;
    /// <summary>
    /// Both trial flags are cleared at the start of every trial registration in
    /// Save_Licensed_User_Data, so after Create_License at most one of them is true, and only for a
    /// trial request.
    /// </summary>
    public static bool TrialRegistrationUnavailable { get; private set; } = false;

    /// <summary>
    /// Each early return leaves Utilities in a complete state: missing or short data or a failed
    /// key gives New/Trial, and an unparseable expiry gives Expired with the stored raw values.
    /// </summary>
    public static void License_Check()
    {
      if (Utilities.IsSystemDateManipulated())
      {
        System.Windows.Forms.MessageBox.Show(
          "A backward system date change has been detected.\n\nPlease restore your computer's correct date and restart the application.",
          "System Date Change Detected",
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning);

        // Exits the process without going on to read any licence data.
        Environment.Exit(0);
      }

      List<string> licensedata = Cryptography.Get_LicenseData();

      // Indexes 0, 1 and 2 are used below as key, licence type and expiry text, so fewer than
      // three entries is treated as no licence.
      if (licensedata == null || licensedata.Count < 3)
      {
        Utilities.licenseStatus = "New";
        Utilities.licenseType = "Trial";
        Utilities.licenseExpiryDate = string.Empty;
        return;
      }

      bool isLegacyKey;
      // Check_Key also sets Utilities.licensedUser as a side effect, so that flag reflects this
      // validation even when the method returns early below.
      bool keyValid = Check_Key(licensedata[0], out isLegacyKey);

      if (!keyValid)
      {
        LogThis.Warn("Saved licence key failed validation.");

        // Stored files are deleted only for the named developer accounts; for everyone else a
        // failed key still leaves the files on disk.
        if (IsDeveloperAccount())
        {
          LogThis.Info("Developer licence failed validation. Removing existing licensing files.");
          Cryptography.Delete_Licensing_Files();
        }
        else
        {
          LogThis.Warn("Existing licensing files retained.");
        }

        Utilities.licenseStatus = "New";
        Utilities.licenseType = "Trial";
        Utilities.licenseExpiryDate = string.Empty;
        return;
      }

      DateTime expiryDate;

      if (!DateTime.TryParse(licensedata[2], out expiryDate))
      {
        LogThis.Error("Invalid licence expiry date.");

        Utilities.licenseStatus = "Expired";
        Utilities.licenseType = licensedata[1];
        Utilities.licenseExpiryDate = licensedata[2];
        return;
      }

      // Perform migration only after the expiry date has been confirmed valid.
      if (isLegacyKey)
      {
        try
        {
          // Get_UserSid throws when no SID is available; the catch below logs it, and the check
          // carries on with the V1 licence still accepted.
          string serialNumber = Get_SerialNumber();
          string sid = Get_UserSid();
          string newKey = GenerateV2Key(serialNumber, sid);

          // The type and expiry are carried over unchanged; only the key is replaced, so the next
          // License_Check should match on the V2 path.
          if (Cryptography.TrySave_LicenseData(
                newKey,
                licensedata[1],
                licensedata[2]))
          {
            LogThis.Info("V1 licence successfully migrated to V2.");
          }
          else
          {
            LogThis.Warn("V1 licence migration failed. Original licence retained.");
          }
        }
        catch (Exception ex)
        {
          LogThis.Error("Exception migrating V1 licence to V2.", ex);
        }
      }

      // The expiry is judged only after a possible migration, and a migration failure does not
      // affect the Active/Expired outcome.
      if (Utilities.IsLicenseExpired(expiryDate))
      {
        Utilities.licenseStatus = "Expired";
      }
      else
      {
        Utilities.licenseStatus = "Active";
      }

      Utilities.licenseType = licensedata[1];
      Utilities.licenseExpiryDate = licensedata[2];

      LogThis.Info(
        $"Licence check completed. " +
        $"Status={Utilities.licenseStatus}, " +
        $"Type={Utilities.licenseType}, " +
        $"Expiry={Utilities.licenseExpiryDate}");
    }


    /// <summary>
    /// The returned key is the V2 key for this machine and user, whether or not anything was saved;
    /// for a trial, callers must check Utilities.trialGranted and the trial flags to know if a
    /// licence file was written.
    /// </summary>
    public static async Task<string> Create_License(
      string licenseType,
      string email,
      string fullName)
    {
      // Cleared first so that a non-trial or refused trial never leaves an earlier grant visible.
      Utilities.trialGranted = false;
      string serialNumber = Get_SerialNumber();
      string sid = Get_UserSid();
      string savedKey = GenerateV2Key(serialNumber, sid);

      DateTime today = Utilities.Get_Today().Date;

      DateTime licenseExpiryDateTime;
      string userName = Utilities.UserName;

      if (IsDeveloperAccount())
      {
        licenseExpiryDateTime = DateTime.Parse("2525-12-25");
        Utilities.licenseStatus = "Active";
        Utilities.licenseType = "Lifetime";
      }
      else
      {
        switch (licenseType)
        {
          case "Trial":
            Utilities.licenseStatus = "Active";
            Utilities.licenseType = "Trial";
            // A trial lasts 14 days from today's date at midnight, for example day 0 gives an
            // expiry on day 14.
            licenseExpiryDateTime = today.AddDays(14);
            break;

          case "Year 1":
            Utilities.licenseStatus = "Active";
            Utilities.licenseType = "Year 1";
            licenseExpiryDateTime = today.AddDays(365);
            break;

          // Any unrecognised type is marked Expired with type "New", yet still gets a 365-day
          // expiry and is saved through the non-trial path.
          default:
            Utilities.licenseStatus = "Expired";
            Utilities.licenseType = "New";
            licenseExpiryDateTime = today.AddDays(365);
            break;
        }
      }

      // Saved in dd-MMM-yyyy form; Save_Licensed_User_Data parses this same string back into a
      // DateTime for trial registration.
      Utilities.licenseExpiryDate = licenseExpiryDateTime.ToString("dd-MMM-yyyy");

      await Save_Licensed_User_Data(
        savedKey,
        Utilities.licenseType,
        Utilities.licenseExpiryDate,
        userName,
        email,
        fullName);

      return savedKey;
    }


    /// <summary>
    /// The stored user data must have at least two entries, with entry 1 equal to the current user
    /// name, before any key is compared. The V2 key is tried first, and the V1 key is tried only if
    /// it fails.
    /// </summary>
    private static bool Check_Key(string savedKey, out bool isLegacyKey)
    {
      isLegacyKey = false;

      if (string.IsNullOrWhiteSpace(savedKey))
      {
        return false;
      }

      try
      {
        List<string> user = Cryptography.Get_UserData();

        if (user == null || user.Count < 2 || string.IsNullOrWhiteSpace(user[1]))
        {
          LogThis.Info("User data is missing or incomplete.");
          Utilities.licensedUser = false;
          return false;
        }

        if (user[1] != Utilities.UserName)
        {
          LogThis.Info("Saved username does not match current user.");
          Utilities.licensedUser = false;
          return false;
        }

        string serialNumber = Get_SerialNumber();
        // Get_SerialNumber appends a suffix to any serial it finds, so this branch is reached only
        // when no disk reports a serial at all.
        if (string.IsNullOrWhiteSpace(serialNumber))
        {
          LogThis.Warn("Unable to retrieve the hardware serial number.");
          Utilities.licensedUser = false;
          return false;
        }

        string userSid = Get_UserSid();

        // New V2 key includes both serial number and SID.
        string v2Key = GenerateV2Key(serialNumber, userSid);

        if (ValidateKey(savedKey, v2Key))
        {
          Utilities.licensedUser = true;
          return true;
        }

        // Legacy V1 key still protects existing licences after an upgrade.
        string v1Key = GenerateKey(serialNumber);

        if (ValidateKey(savedKey, v1Key))
        {
          isLegacyKey = true;
          Utilities.licensedUser = true;

          LogThis.Info("Valid V1 licence detected. Migration required.");
          return true;
        }

        Utilities.licensedUser = false;
        return false;
      }
      catch (Exception ex)
      {
        LogThis.Error("Exception validating license key.", ex);
        Utilities.licensedUser = false;
        return false;
      }
    }


    /// <summary>
    /// For trials nothing is written locally unless the server returns Granted. The debug-mode
    /// switch makes the same state changes as the normal one and differs only in its log messages.
    /// </summary>
    private static async Task Save_Licensed_User_Data(
      string savedKey,
      string licenseType,
      string licenseExpiryDate,
      string userName,
      string email,
      string fullName)
    {
      string product = "SongViewer";
      string machineName = Environment.MachineName;

      if (licenseType == "Trial")
      {
        TrialAlreadyUsed = false;
        TrialRegistrationUnavailable = false;
        Utilities.trialGranted = false;

        // The generated key is sent in the payload's serialNumber field.
        TrialRegistrationStatus status = await RegisterTrialCopy(
          product,
          savedKey,
          DateTime.Parse(licenseExpiryDate),
          userName,
          machineName);

        LogThis.Debug($"Trial registration status = {status}");

        if (Utilities.IsDebugMode())
        {
          switch (status)
          {
            case TrialRegistrationStatus.Granted:
              Utilities.trialGranted = true;

              Cryptography.Save_LicenseData(savedKey, licenseType, licenseExpiryDate);
              Cryptography.Save_UserData(email, userName, fullName);

              LogThis.Debug("Debug mode: server granted trial; local trial created.");
              break;

            case TrialRegistrationStatus.TrialAlreadyUsed:
              TrialAlreadyUsed = true;
              LogThis.Info("Debug mode: trial already used. Registration is required.");
              break;

            case TrialRegistrationStatus.UnableToContactServer:
              TrialRegistrationUnavailable = true;
              LogThis.Info("Debug mode: unable to contact server for trial registration.");
              break;
          }

          return;
        }

        switch (status)
        {
          case TrialRegistrationStatus.Granted:
            Utilities.trialGranted = true;

            Cryptography.Save_LicenseData(savedKey, licenseType, licenseExpiryDate);
            Cryptography.Save_UserData(email, userName, fullName);
            break;

          case TrialRegistrationStatus.TrialAlreadyUsed:
            TrialAlreadyUsed = true;
            LogThis.Info("Trial already used. Registration is required.");
            break;

          case TrialRegistrationStatus.UnableToContactServer:
            TrialRegistrationUnavailable = true;
            LogThis.Info("Unable to contact the server for trial registration.");
            break;
        }
      }
      else
      {
        Cryptography.Save_LicenseData(savedKey, licenseType, licenseExpiryDate);
        Cryptography.Save_UserData(email, userName, fullName);
      }
    }


    /// <summary>
    /// Filled from the server's JSON; a body without a granted property deserialises with Granted
    /// false, which is treated as a used trial.
    /// </summary>
    private class TrialCopyResponse
    {
      public bool Granted { get; set; }
    }

    private enum TrialRegistrationStatus
    {
      Granted,
      TrialAlreadyUsed,
      UnableToContactServer
    }



    /// <summary>
    /// Uses the first Win32_DiskDrive entry that reports a SerialNumber, in WMI enumeration order,
    /// so the key depends on which drive WMI lists first.
    /// </summary>
    private static string Get_SerialNumber()
    {
      foreach (ManagementObject wmi in new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive").Get())
      {
        if (wmi["SerialNumber"] != null)
        {
          string serialNumber =
            wmi["SerialNumber"].ToString().Trim() +
            "SERIAL-SALT-PLACEHOLDER";

          return serialNumber;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// The HMAC-SHA256 hash is 32 bytes, 64 hex characters; BitConverter gives uppercase pairs
    /// joined by dashes. Those dashes are removed, the first 20 characters are kept, and they are
    /// split into four groups of five, giving a 23-character key such as XXXXX-XXXXX-XXXXX-XXXXX.
    /// </summary>
    private static string GenerateV2Key(string serialNumber, string userSid)
    {
      const string Salt = "LICENSE-SALT-PLACEHOLDER";

      using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Salt)))
      {
        string plainKey = $"{serialNumber}|{userSid}|{Salt}";

        byte[] hash = hmac.ComputeHash(
            Encoding.UTF8.GetBytes(plainKey));

        string hex = BitConverter.ToString(hash).Replace("-", "")[..20];

        return string.Join("-",
            Enumerable.Range(0, 4)
                      .Select(i => hex.Substring(i * 5, 5)));
      }
    }

    /// <summary>
    /// Same 20-character, four-group format as GenerateV2Key, but the hashed text is only the
    /// serial and salt, so a V1 key stays the same when the Windows user changes.
    /// </summary>
    private static string GenerateKey(string serialNumber)
    {
      string key;

      string salt = "LICENSE-SALT-PLACEHOLDER";
      string plainKey = serialNumber + "|" + salt;

      using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(salt)))
      {
        byte[] hashbytes = hmac.ComputeHash(Encoding.UTF8.GetBytes(plainKey));

        string hash = BitConverter.ToString(hashbytes).Replace("-", "").Substring(0, 20);

        key = $"{hash.Substring(0, 5)}-{hash.Substring(5, 5)}-{hash.Substring(10, 5)}-{hash.Substring(15, 5)}";
      }
      return key;
    }

    /// <summary>
    /// The comparison ignores case, so a key typed or stored in lowercase hex still matches the
    /// uppercase output of the generators.
    /// </summary>
    private static bool ValidateKey(string savedKey, string expectedKey)
    {
      return string.Equals(savedKey, expectedKey, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Every failure, whether a non-success HTTP status, a null deserialisation result or any
    /// exception (including malformed JSON), maps to UnableToContactServer. Only a successful
    /// response with Granted false yields TrialAlreadyUsed.
    /// </summary>
    private static async Task<TrialRegistrationStatus> RegisterTrialCopy(
         string product,
         string serialNumber,
         DateTime expiryDate,
         string userName,
         string machineName)
    {
      try
      {
        var jsonPayload =
        new
        {
          product = product,
          version = Utilities.appVersion,
          serialNumber = serialNumber,
          expiryDate = expiryDate.ToString("yyyy-MM-dd"),
          userName = userName,
          machineName = machineName
        };

        var content = new StringContent(
           JsonSerializer.Serialize(jsonPayload),
           Encoding.UTF8,
           "application/json");

        LogThis.Info(
            $"Registering trial: Product={product}, " +
            $"UserName={userName}, MachineName={machineName}");

        HttpResponseMessage response =
           await ApiClient.Instance.PostAsync(
              "trial-copy",
              content);

        string responseBody =
           await response.Content.ReadAsStringAsync();

        LogThis.Info(
            $"Trial API response: HTTP {(int)response.StatusCode}, " +
            $"Body={responseBody}");

        if (!response.IsSuccessStatusCode)
        {
          LogThis.Info(
              $"Trial registration failed: " +
              $"HTTP {(int)response.StatusCode}");

          return TrialRegistrationStatus.UnableToContactServer;
        }

        var result =
            JsonSerializer.Deserialize<TrialCopyResponse>(
                responseBody,
                new JsonSerializerOptions
                {
                  PropertyNameCaseInsensitive = true
                });

        if (result == null)
        {
          LogThis.Info(
              "Trial API returned an empty or invalid response.");

          return TrialRegistrationStatus.UnableToContactServer;
        }

        LogThis.Info(
            $"Trial registration decision: " +
            $"Granted={result.Granted}");

        return result.Granted
            ? TrialRegistrationStatus.Granted
            : TrialRegistrationStatus.TrialAlreadyUsed;
      }
      catch (Exception ex)
      {
        LogThis.Error("Exception registering trial copy.", ex);
        return TrialRegistrationStatus.UnableToContactServer;
      }
    }

    /// <summary>
    /// Throws instead of returning an empty value, so an empty SID can never enter key generation;
    /// every caller shown either catches the exception or lets it escape.
    /// </summary>
    private static string Get_UserSid()
    {
      string? sid = WindowsIdentity.GetCurrent().User?.Value;

      if (sid == null)
      {
        throw new InvalidOperationException(
            "Unable to obtain the current Windows user's SID.");
      }

      return sid;
    }

    /// <summary>
    /// Returns true only for two fixed user names, compared without regard to case, and only
    /// outside debug mode.
    /// </summary>
    private static bool IsDeveloperAccount()
    {
      // Local debug mode must exercise the real licence/trial logic.
      if (Utilities.IsDebugMode())
      {
        return false;
      }

      return Environment.UserName
        .Equals("devuser", StringComparison.OrdinalIgnoreCase)
        ||
        Environment.UserName
        .Equals("devuser2", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Produces the same V2 key that Create_License would generate and save for this machine and
    /// user.
    /// </summary>
    public static string Get_InstallationSerialNumber()
    {
      string serialNumber = Get_SerialNumber();
      string sid = Get_UserSid();

      return GenerateV2Key(serialNumber, sid);
    }



  }

}

/*
 * Decides whether the program is activated and runs the activation dialog when it is not. An
 * email, key and activation date are kept as string values under a registry key for the current
 * user; LoadActivation reads them, ValidateKey checks that GenerateKey reproduces the key from the
 * email and a day up to fourteen days before the stored date, and IsLicenceExpired rejects records
 * over twelve months old. Only Activate writes a record, and only after the key validates against
 * today.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TrackPLAN.UserInterface.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Globalization;

namespace TrackPLAN.BusinessComponents.Helpers
{
    internal static class LicenceHelper
    {
        #region Private constants

        private const string ActEmailRegKeyName = "ActivationEmail";
        private const string ActKeyRegKeyName = "ActivationKey";
        private const string ActDateRegKeyName = "ActivationDate";

        #endregion

        #region Public methods

        public static bool CheckForActivation()
        {
            string email, key;
            DateTime activationDate;

            // Set only when a stored key validates but has expired, so the user is told of the
            // expiry before the dialog opens; a missing or invalid record goes straight to the
            // dialog.
            bool AskRenewal = false;

            if (LoadActivation(out email, out key, out activationDate))
            {
                if (ValidateKey(email, key, activationDate))
                {
                    if (IsLicenceExpired(activationDate))
                    {
                        AskRenewal = true;
                    }
                    else
                    {
                        return true;
                    }
                }
            }

            // Reached whenever activation is needed, before any message box or dialog appears.
            AboutDialog.AbortSplashScreen();

            if (AskRenewal)
            {
                MessageBox.Show(InterfaceHelper.GetString("ActivationDialog", "licence_expired"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            ActivationDialog frmAct = new ActivationDialog();
            // Cancelling returns false with no message; a failed activation warns and also returns
            // false, with no second attempt.
            if (frmAct.ShowDialog() == DialogResult.OK)
            {
                if (Activate(frmAct.Email, frmAct.Key))
                {
                    MessageBox.Show(InterfaceHelper.GetString("ActivationDialog", "activation_success"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    MessageBox.Show(InterfaceHelper.GetString("ActivationDialog", "activation_failed"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return false;
        }

        public static bool ChangeActivation()
        {
            // The stored record is not checked and the dialog always opens; because only a
            // successful Activate writes to the registry, a cancelled or failed change leaves the
            // old record in place.
            ActivationDialog frmAct = new ActivationDialog();
            if (frmAct.ShowDialog() == DialogResult.OK)
            {
                if (Activate(frmAct.Email, frmAct.Key))
                {
                    MessageBox.Show(InterfaceHelper.GetString("ActivationDialog", "activation_success"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                else
                {
                    MessageBox.Show(InterfaceHelper.GetString("ActivationDialog", "activation_failed"), "TrackPLAN", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return false;
        }

        /// <summary>
        /// Same checks as CheckForActivation without any UI.
        /// </summary>
        public static bool EnsureActivation()
        {
            string email, key;
            DateTime activationDate;

            if (LoadActivation(out email, out key, out activationDate))
            {
                if (ValidateKey(email, key, activationDate))
                {
                    if (!IsLicenceExpired(activationDate))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Expiry is not checked here, so an expired but valid key is still returned; anything else
        /// gives an empty string.
        /// </summary>
        public static string GetActivationKey()
        {
            string email = string.Empty;
            string key = string.Empty;
            DateTime activationDate;

            if (LoadActivation(out email, out key, out activationDate))
            {
                if (ValidateKey(email, key, activationDate))
                {
                    return key;
                }
            }

            return string.Empty;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The key must have been generated for today or one of the fourteen days before, and today
        /// becomes the stored date from which the twelve months are counted.
        /// </summary>
        private static bool Activate(string email, string key)
        {
            // Si la clef est valide
            if (ValidateKey(email, key, DateTime.Now))
            {
                // Sauver les infos d'activation
                SaveActivation(email, key, DateTime.Now);
                return true;
            }

            return false;
        }

        private static bool ValidateKey(string email, string key, DateTime date)
        {
            // Re-générer la clef avec la date d'activation
            DateTime dateTmp = date;
            // Only day, month and year enter the key, so a stored date without a time and
            // DateTime.Now give the same key on the same day.
            string keyTmp = GenerateKey(email, dateTmp);

            // Rechercher si la clef a été générée à une des dates d'activation permise
            for (int i = 0; i < 15; i++)
            {
                // Fifteen days are tried, the given date and the fourteen before it. The match is
                // exact and case-sensitive, so the entered key must be upper-case with dashes, as
                // GenerateKey returns it.
                if (keyTmp == key)
                {
                    return true;
                }

                // Recommencer avec un jour de moins
                dateTmp = dateTmp.AddDays(-1);
                keyTmp = GenerateKey(email, dateTmp);
            }

            return false;
        }

        private static string GenerateKey(string email, DateTime activation)
        {
            // Convertir la date au format français (jjmmyyyy)
            string dateKey = activation.ToString("ddMMyyyyddMMyyyy");

            // Crypter le mail (rot13 et suppression des caractères non-wanted)           
            string emailKey = email.ToLower();            
            // Because of the lower-casing and removals, addresses differing only in case, dots or
            // underscores give the same key.
            emailKey = emailKey.Replace("@", "");
            emailKey = emailKey.Replace(".", "");
            emailKey = emailKey.Replace("_", "");            
            emailKey = Transform(emailKey);

            // Reconstituer la clef (on prend les chiffres un par un qu'on alterne avec les lettres)
            string entireKey = "";
            // Characters alternate and the rest of the longer string is appended; for '1234' and
            // 'xy' this builds '1x2y34'.
            while (dateKey.Length > 0 || emailKey.Length > 0)
            {
                if (dateKey.Length > 0)
                {
                    entireKey += dateKey[0];
                    dateKey = dateKey.Substring(1);
                }

                if (emailKey.Length > 0)
                {
                    entireKey += emailKey[0];
                    emailKey = emailKey.Substring(1);
                }
            }

            // Faire encore un pass avec md5
            entireKey = Crypt(entireKey);
            entireKey = entireKey.ToUpper();

            // Couper en morceaux de 4
            string key = "";
            // The 32-character hash splits into eight groups: four are taken while more than four
            // remain and the else branch appends the last four, giving 39 characters with seven
            // dashes.
            while (entireKey.Length > 0)
            {
                if (entireKey.Length > 4)
                {
                    if (key.Length > 0)
                    {
                        key += "-";
                    }
                    key += entireKey.Substring(0, 4);
                    entireKey = entireKey.Substring(4);
                }
                else
                {
                    if (key.Length > 0)
                    {
                        key += "-";
                    }
                    key += entireKey;
                    entireKey = "";
                }
            }

            return key;
        }

        private static void SaveActivation(string email, string key, DateTime date)
        {
            RegistryKey regTrackPlan = Registry.CurrentUser.OpenSubKey("Software\\Lorvaria\\TrackPLAN", true);
            if (regTrackPlan == null)
            {
                regTrackPlan = Registry.CurrentUser.CreateSubKey("Software\\Lorvaria\\TrackPLAN");
            }

            regTrackPlan.SetValue(ActEmailRegKeyName, email, RegistryValueKind.String);
            regTrackPlan.SetValue(ActKeyRegKeyName, key, RegistryValueKind.String);
            // Stored as yyyy-MM-dd text without a time; LoadActivation parses exactly this format,
            // so both must change together.
            regTrackPlan.SetValue(ActDateRegKeyName, date.ToString("yyyy-MM-dd"), RegistryValueKind.String);
        }

        private static bool LoadActivation(out string email, out string key, out DateTime date)
        {
            // A missing key means no activation; the out values are assigned anyway because C#
            // requires it.
            RegistryKey regTrackPlan = Registry.CurrentUser.OpenSubKey("Software\\Lorvaria\\TrackPLAN");
            if (regTrackPlan == null)
            {
                email = string.Empty;
                key = string.Empty;
                date = DateTime.Now;

                return false;
            }

            email = (string)regTrackPlan.GetValue(ActEmailRegKeyName, string.Empty);
            key = (string)regTrackPlan.GetValue(ActKeyRegKeyName, string.Empty);
            string sDate = (string)regTrackPlan.GetValue(ActDateRegKeyName, string.Empty);

            // An absent date defaults to an empty string, which fails to parse and gives false; an
            // empty email or key still returns true here, and ValidateKey then rejects it.
            return DateTime.TryParseExact(sDate, "yyyy-MM-dd", new CultureInfo("fr-CH"), DateTimeStyles.None, out date);
        }

        private static string Transform(string value)
        {
            char[] charArray = value.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                int letter = (int)charArray[i];

                // Each ASCII letter moves 13 places within its case, wrapping round: 'a' (97)
                // becomes 'n' (110) and 'z' (122) becomes 'm' (109); other characters pass
                // through.
                if (letter >= 97 && letter <= 122)
                {
                    if (letter > 109)
                    {
                        letter -= 13;
                    }
                    else
                    {
                        letter += 13;
                    }
                }
                else if (letter >= 65 && letter <= 90)
                {
                    if (letter > 77)
                    {
                        letter -= 13;
                    }
                    else
                    {
                        letter += 13;
                    }
                }

                charArray[i] = (char)letter;
            }

            return new string(charArray);
        }

        private static string Crypt(string value)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // The bytes come from Encoding.Default, so how any non-ASCII character in the email is
            // hashed depends on that encoding.
            byte[] valueArray = System.Text.Encoding.Default.GetBytes(value);
            valueArray = md5.ComputeHash(valueArray);
            string ret = "";

            foreach (byte b in valueArray)
            {
                // Bytes below 16 get a leading zero, for example 10 becomes '0a', so 16 bytes
                // always give 32 characters.
                if (b < 16)
                {
                    ret += "0" + b.ToString("x");
                }
                else
                {
                    ret += b.ToString("x");
                }
            }

            return ret;
        }

        private static bool IsLicenceExpired(DateTime activationDate)
        {
            // The parsed date has no time, so expiry begins at midnight on the same day twelve
            // months later; AddMonths moves a day number the target month lacks back to its last
            // day.
            DateTime dt = activationDate.AddMonths(12);

            return dt < DateTime.Now;
        }

        #endregion
    }
}

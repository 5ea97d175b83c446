/*
 * Works out the service host addresses, plus the scheme and port the client connects with. Scheme
 * and port default to embedded resources, and each host defaults to an entry in the application's
 * appSettings. An override file in the user profile is then read as key/value lines through
 * FileProperties, and any key it contains replaces that default. getServiceAddress packs the five
 * hosts into a dictionary keyed by the SDK's ServiceAddress enum, and Scheme and Port are read
 * through properties. All of this happens once in the constructor, so a later edit to the override
 * file needs a new instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using CloudClipApplication.Tools;

namespace CloudClipApplication.Res
{
    public class ServiceAddressHelper
    {
        private String loginServiceAddress;
        private String port;
        private String scheme;
        private String historyServiceAddress;
        private String clipServiceAddress;
        private String sharpPlayAddress;
        private String fontAddress;

        public ServiceAddressHelper()
        {
            scheme = (String)global::CloudClipApplication.Properties.Resources.Scheme;
            port = (String)global::CloudClipApplication.Properties.Resources.Port;
            // AppSettingsReader.GetValue throws when the key is missing from appSettings, so each
            // of these five keys must exist in the configuration file, even when the override file
            // supplies it.
            loginServiceAddress = new AppSettingsReader().GetValue("ServiceAddressLogin", typeof(String)) as String;
            clipServiceAddress = new AppSettingsReader().GetValue("ServiceAddressClip", typeof(String)) as String;
            historyServiceAddress = new AppSettingsReader().GetValue("ServiceAddressHistory", typeof(String)) as String;
            sharpPlayAddress = new AppSettingsReader().GetValue("ServiceAddressSharpPlay", typeof(String)) as String;
            fontAddress = new AppSettingsReader().GetValue("ServiceAddressFont", typeof(String)) as String;
            // The override file sits directly under USERPROFILE; when it is absent, the
            // configuration defaults stand unchanged.
            String filepath = Environment.GetEnvironmentVariable("USERPROFILE") + "\\mo.saas.conf";
            if (File.Exists(filepath))
            {
                FileProperties commonFileProperties = new FileProperties(filepath);
                // Each key is optional. A key with nothing after its separator still overrides,
                // and sets the value to an empty string, because FileProperties stores whatever
                // follows the separator.
                if (commonFileProperties.Contains("scheme"))
                {
                    scheme = (String)commonFileProperties["scheme"];
                }
                if (commonFileProperties.Contains("port"))
                {
                    port = (String)commonFileProperties["port"];
                }
                if (commonFileProperties.Contains("loginHost"))
                {
                    loginServiceAddress = (String)commonFileProperties["loginHost"];
                }
                if (commonFileProperties.Contains("historyHost"))
                {
                    historyServiceAddress = (String)commonFileProperties["historyHost"];
                }
                if (commonFileProperties.Contains("clipHost"))
                {
                    clipServiceAddress = (String)commonFileProperties["clipHost"];
                }
                if (commonFileProperties.Contains("shareplayHost"))
                {
                    sharpPlayAddress = (String)commonFileProperties["shareplayHost"];
                }
                if (commonFileProperties.Contains("fontHost"))
                {
                    fontAddress = (String)commonFileProperties["fontHost"];
                }
            }
        }

        public Dictionary<CloudClipSDK.ServiceAddress, String> getServiceAddress()
        {
            return new Dictionary<CloudClipSDK.ServiceAddress, String>()
            {
                {CloudClipSDK.ServiceAddress.LOGIN, loginServiceAddress},
                {CloudClipSDK.ServiceAddress.CLIP, clipServiceAddress},
                {CloudClipSDK.ServiceAddress.HISTORY, historyServiceAddress},
                {CloudClipSDK.ServiceAddress.SHAREPLAY, sharpPlayAddress},
                {CloudClipSDK.ServiceAddress.FONT, fontAddress}
            };
        }

        public String Port
        {
            set { this.port = value; }
            get { return this.port; }
        }

        public String Scheme
        {
            set { this.scheme = value; }
            get { return this.scheme; }
        }
    }
}

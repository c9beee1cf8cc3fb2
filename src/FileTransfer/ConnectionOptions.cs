/*
 * Holds proxy settings behind setters that refuse changes while the options are locked. Setting
 * the user or the password rebuilds the stored authorization string from both fields, so a value
 * given to SetAuthorization is replaced by the next SetUser or SetPassword call. Choosing a proxy
 * type also fills in a default port when no port has been set.
 */
namespace FileTransfer
{
using System;

using TResult =
System.String;

/// <summary>
/// Proxy settings. Every setter throws error 211 once the options are locked, and a null string is
/// stored as TextConstants.Empty.
/// </summary>
internal class ConnectionOptions : ConfigBase
{
    /// <summary>
    /// Fields start unlocked, with empty strings and zero numbers; a port of 0 means no port has
    /// been chosen yet, which SetProxyType checks.
    /// </summary>
    public ConnectionOptions()
    {
        locked = false;
        authorization = "";

        server = "";
        password = "";
        port = 0;
        proxyType = 0;

        user = "";
        optionFlag = false;
    }


    public TResult GetAuthorization()
    {
        return authorization;
    }


    public TResult GetServer()
    {
        return server;
    }


    public TResult GetPassword()
    {
        return password;
    }


    public int GetPort()
    {
        return port;
    }


    public int GetProxyType()
    {
        return proxyType;
    }


    public TResult GetUser()
    {
        return user;
    }


    public bool IsLocked()
    {
        return locked;
    }


    public bool GetOptionFlag()
    {
        return optionFlag;
    }


    public void SetAuthorization(TResult value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315282));
        }

        authorization = (value != null) ? value : TextConstants.Empty;
    }


    public void SetServer(TResult value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315392));
        }

        server = (value != null) ? value : TextConstants.Empty;
    }


    public void SetPassword(TResult value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315484));
        }

        password = (value != null) ? value : TextConstants.Empty;
        // Authorization is rebuilt from the new password and the current user, so the two setters
        // can be called in either order.
        UpdateAuthorization();
    }


    public void SetPort(int value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315584));
        }

        port = value;
    }


    public void SetProxyType(int value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315676));
        }

        proxyType = value;
        // A default port is filled in only while the port is still 0. For example, SetProxyType(1)
        // on fresh options gives port 80 and SetProxyType(2) gives 1080, but an earlier
        // SetPort(8080) is kept. A later SetPort always overrides the default.
        if (port == 0)
        {
            port = (value != 1) ? 1080 : 80;
        }
    }


    public void SetUser(TResult value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315768));
        }

        user = (value != null) ? value : TextConstants.Empty;
        // Rebuilds authorization from the current password and the new user.
        UpdateAuthorization();
    }


    public void SetOptionFlag(bool value)
    {
        if (locked)
        {
            throw new ProtocolException(211, StringTable.StringLookup.GetString(315860));
        }

        optionFlag = value;
    }


    /// <summary>
    /// Encodes the user and password joined by a separator with the transfer encoder (mode 1). When
    /// both fields are empty, TextConstants.Empty is stored instead.
    /// </summary>
    private void UpdateAuthorization()
    {
        if (user.Length == 0 && password.Length == 0)
        {
            authorization = TextConstants.Empty;
        }
        else
        {
            // The joined text is loaded as the encoder's output bytes. Run(2) produces the encoded
            // form, which GetInputBytes then reads back.
            AldeRexnsferStream encoder = new AldeRexnsferStream(null, new object());
            encoder.mode = 1;
            encoder.SetOutputBytes(StringUtil.EncodeDefault(user + StringTable.StringLookup.GetString(1324) + password));

            try
            {
                // A ProtocolException from the encoder is swallowed, so authorization is still set
                // from whatever input bytes the encoder holds.
                encoder.Run(2);
            }
            catch (ProtocolException)
            {
            }

            authorization = StringUtil.DecodePlatformBytes(encoder.GetInputBytes());
        }
    }

    /// <summary>
    /// This is the only setter without the lock check, so the options can always be unlocked again.
    /// </summary>
    public void SetLocked(bool value)
    {
        locked = value;
    }

    // The same settings under the names the client and the Firewall wrapper use: the options
    // are locked while connected, the proxy type is the firewall type, the server is the host and
    // the option flag is auto-detection.
    public void SetConnected(bool value) { SetLocked(value); }
    public int GetFirewallType() { return GetProxyType(); }
    public void SetFirewallType(int value) { SetProxyType(value); }
    public TResult GetHost() { return GetServer(); }
    public void SetHost(TResult value) { SetServer(value); }
    public bool AutoDetect() { return GetOptionFlag(); }
    public void SetAutoDetect(bool value) { SetOptionFlag(value); }

    private bool locked;
    private TResult authorization;
    private TResult server;
    private TResult password;
    private int port;
    private int proxyType;
    private TResult user;
    private bool optionFlag;

}


}

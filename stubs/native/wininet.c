/*
 * Stand-in for the Windows wininet.dll, built into libwininet.so (App.config sends the program's
 * "wininet.dll" imports here). It holds the functions the program imports, with their Windows
 * signatures.
 *
 * InternetGetConnectedState reports this machine's network state: connected when an interface
 * other than loopback is up and running with an address. InternetSetCookie has no browser cookie
 * store to write to here and reports success.
 */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

typedef int BOOL;
typedef unsigned int DWORD;
typedef const char *LPCSTR;

#define INTERNET_CONNECTION_LAN 0x02

BOOL InternetGetConnectedState(DWORD *lpdwFlags, DWORD dwReserved)
{
    struct ifaddrs *list, *a;
    BOOL connected = 0;

    if (lpdwFlags)
        *lpdwFlags = 0;
    if (getifaddrs(&list) != 0)
        return 0;
    for (a = list; a != NULL; a = a->ifa_next) {
        if (a->ifa_addr == NULL || (a->ifa_flags & IFF_LOOPBACK)
            || !(a->ifa_flags & IFF_UP) || !(a->ifa_flags & IFF_RUNNING))
            continue;
        if (a->ifa_addr->sa_family == AF_INET || a->ifa_addr->sa_family == AF_INET6)
            connected = 1;
    }
    freeifaddrs(list);
    if (connected && lpdwFlags)
        *lpdwFlags = INTERNET_CONNECTION_LAN;
    return connected;
}

BOOL InternetSetCookie(LPCSTR lpszUrl, LPCSTR lpszCookieName, LPCSTR lpszCookieData)
{
    return 1;
}

/* Stand-in for Windows' wininet.dll: InternetGetConnectedStateEx answers
   nonzero while a network interface other than loopback is up. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

int InternetGetConnectedStateEx(int *flags, char **name, int nameLen, int reserved) {
  struct ifaddrs *list, *a;
  int connected = 0;
  *flags = 0;
  *name = NULL;
  if (getifaddrs(&list) != 0) {
    return 0;
  }
  for (a = list; a != NULL; a = a->ifa_next) {
    if ((a->ifa_flags & IFF_UP) && !(a->ifa_flags & IFF_LOOPBACK)) {
      connected = 1;
    }
  }
  freeifaddrs(list);
  return connected;
}

/* A plain stand-in for "baKno", the Intel AppUp store's client library. It answers unpaid:
   only a test's own call to AuthorizeForTests switches it to authorized. */
static int authorized, connected, begun;

void AuthorizeForTests(int on) { authorized = on; }

int ConnectToIntelADP(unsigned l1, unsigned l2, unsigned l3, unsigned l4, const char *bkid)
{
    connected = authorized;
    return authorized ? 0 : 6;
}

int GetIntelADPStatus(void) { return connected && authorized ? 5 : 6; }

int BeginIntelEvent(void) { begun = 1; return 0; }

int EndIntelEvent(void)
{
    if (!begun) return 8;
    begun = 0;
    return 0;
}

void DisconnectFromIntel(void) { connected = 0; }

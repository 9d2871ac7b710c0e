/* Stand-in for the native Ecr3iDLL.dll (the "3i" XON/XOFF network driver of the cash register),
 * which is not served. Built as libEcr3iDLL.so, which Mono loads for [DllImport("Ecr3iDLL.dll")].
 * It keeps one journal per connection id: ecr_conn_xonxoff_ntw checks the address and opens an id,
 * ecr_send_xonxoff_ntw records each command, ecr_recv_xonxoff_ntw answers the read commands
 * (ending in 89F or 13F) with "<commands received>/<last command before the read>".
 * Error values are those of Garverio.ECR.ECR3IDLLError. */
#include <stdio.h>
#include <string.h>
#include <arpa/inet.h>

#define MAX_CONN 8
#define CMD_LEN 512

#define ECR_ERR_INVALID_IP_ADDRESS  -3
#define ECR_ERR_TIMEOUT             -6
#define ECR_ERR_INVALID_REQUEST_ID  -8
#define ECR_ERR_CONNECT_GIA_IN_CORSO -15

static struct {
    int open;
    int count;
    char last[CMD_LEN];
    char pending[CMD_LEN];
} conns[MAX_CONN + 1];

static int valid_id(int id)
{
    return id >= 1 && id <= MAX_CONN && conns[id].open;
}

static int ends_with(const char *s, const char *suffix)
{
    size_t ls = strlen(s), lx = strlen(suffix);
    return ls >= lx && strcmp(s + ls - lx, suffix) == 0;
}

int ecr_conn_xonxoff_ntw(const char *ip)
{
    struct in_addr addr;
    int id;
    if (ip == NULL || inet_pton(AF_INET, ip, &addr) != 1)
        return ECR_ERR_INVALID_IP_ADDRESS;
    for (id = 1; id <= MAX_CONN; id++) {
        if (!conns[id].open) {
            memset(&conns[id], 0, sizeof(conns[id]));
            conns[id].open = 1;
            return id;
        }
    }
    return ECR_ERR_CONNECT_GIA_IN_CORSO;
}

int ecr_disc_xonxoff_ntw(int id)
{
    if (!valid_id(id))
        return ECR_ERR_INVALID_REQUEST_ID;
    conns[id].open = 0;
    return 1;
}

int ecr_send_xonxoff_ntw(int id, const char *command)
{
    if (!valid_id(id))
        return ECR_ERR_INVALID_REQUEST_ID;
    conns[id].count++;
    if (ends_with(command, "89F") || ends_with(command, "13F"))
        snprintf(conns[id].pending, CMD_LEN, "%d/%s", conns[id].count, conns[id].last);
    else
        snprintf(conns[id].last, CMD_LEN, "%s", command);
    return (int)strlen(command);
}

int ecr_recv_xonxoff_ntw(int id, char *buffer, int length, int seconds)
{
    int n;
    if (!valid_id(id))
        return ECR_ERR_INVALID_REQUEST_ID;
    if (conns[id].pending[0] == 0)
        return ECR_ERR_TIMEOUT;
    n = snprintf(buffer, length, "%s", conns[id].pending);
    conns[id].pending[0] = 0;
    return n < length ? n : length - 1;
}

int ecr_get_ver(char *version)
{
    strcpy(version, "Ecr3iDLL stand-in 1.0");
    return 0;
}

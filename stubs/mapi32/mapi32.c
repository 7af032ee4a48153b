/*
 * Stand-in for MAPI32.DLL, the Simple MAPI of the mail client, which can't be had here: no mail
 * client runs on this host. Written from the calls Win32Mapi.Mapi makes; it holds only those
 * functions, with mapi.h's structures and return codes (ULONG is 32 bits, handles pointer-sized).
 * MAPISendMail writes each message into the folder named by MAPI32_OUTBOX, one file per message
 * (mail-XXXXXX.eml: To/Cc/Bcc, Subject and X-Attachment headers, a blank line, the body), each
 * attached file copied beside it; MAPIAddress returns the recipients listed in the file named by
 * MAPI32_ADDRESS_BOOK, one "Name <address>" or bare address a line, and answers as a user who
 * cancelled when there is none. Built into bin/ as libmapi32.so and mapped by pink.main.exe.config.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint32_t ULONG;
typedef uintptr_t LHANDLE;

#define SUCCESS_SUCCESS                 0
#define MAPI_USER_ABORT                 1
#define MAPI_E_FAILURE                  2
#define MAPI_E_INSUFFICIENT_MEMORY      5
#define MAPI_E_TOO_MANY_SESSIONS        8
#define MAPI_E_ATTACHMENT_NOT_FOUND     11
#define MAPI_E_ATTACHMENT_WRITE_FAILURE 13
#define MAPI_E_BAD_RECIPTYPE            15
#define MAPI_E_INVALID_SESSION          19

#define MAPI_TO  1
#define MAPI_BCC 3

typedef struct {
    ULONG ulReserved;
    ULONG ulRecipClass;
    char *lpszName;
    char *lpszAddress;
    ULONG ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    ULONG ulReserved;
    ULONG flFlags;
    ULONG nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    ULONG ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    ULONG flFlags;
    MapiRecipDesc *lpOriginator;
    ULONG nRecipCount;
    MapiRecipDesc *lpRecips;
    ULONG nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

#define SESSIONS 16
static int opened[SESSIONS + 1];   /* opened[h]: session handle h (1..SESSIONS) is open */

/* Session 0 is the one Simple MAPI opens for a single call. */
static int known(LHANDLE session)
{
    return session == 0 || (session <= SESSIONS && opened[session]);
}

static const char *text(const char *s)
{
    return s != NULL ? s : "";
}

/* Splits an address-book line, "Name <address>" or a bare address, in place. */
static void split(char *line, char **name, char **address)
{
    char *open = strchr(line, '<');
    char *close = open != NULL ? strchr(open, '>') : NULL;

    if (close == NULL) {
        *name = *address = line;
        return;
    }
    *close = '\0';
    *address = open + 1;
    while (open > line && open[-1] == ' ')
        open--;
    *open = '\0';
    *name = *line != '\0' ? line : *address;
}

static int copy(const char *from, const char *to)
{
    char buffer[65536];
    size_t n;
    FILE *in = fopen(from, "rb");
    FILE *out = fopen(to, "wb");
    int ok = in != NULL && out != NULL;

    while (ok && (n = fread(buffer, 1, sizeof buffer, in)) > 0)
        ok = fwrite(buffer, 1, n, out) == n;
    ok = ok && !ferror(in);
    if (in != NULL)
        fclose(in);
    if (out != NULL && fclose(out) != 0)
        ok = 0;
    if (!ok)
        remove(to);
    return ok;
}

ULONG MAPILogon(uintptr_t ulUIParam, char *lpszProfileName, char *lpszPassword, ULONG flFlags,
                ULONG ulReserved, LHANDLE *lplhSession)
{
    LHANDLE h;

    for (h = 1; h <= SESSIONS; h++)
        if (!opened[h]) {
            opened[h] = 1;
            *lplhSession = h;
            return SUCCESS_SUCCESS;
        }
    return MAPI_E_TOO_MANY_SESSIONS;
}

ULONG MAPILogoff(LHANDLE lhSession, uintptr_t ulUIParam, ULONG flFlags, ULONG ulReserved)
{
    if (lhSession == 0 || !known(lhSession))
        return MAPI_E_INVALID_SESSION;
    opened[lhSession] = 0;
    return SUCCESS_SUCCESS;
}

ULONG MAPIAddress(LHANDLE lhSession, uintptr_t ulUIParam, char *lpszCaption, ULONG nEditFields,
                  char *lpszLabels, ULONG nRecips, MapiRecipDesc *lpRecips, ULONG flFlags,
                  ULONG ulReserved, ULONG *lpnNewRecips, MapiRecipDesc **lppNewRecips)
{
    const char *path = getenv("MAPI32_ADDRESS_BOOK");
    FILE *book;
    MapiRecipDesc *recips;
    char *lines, *line;
    size_t size = 0, lineCount = 1;
    ULONG count = 0;
    int c;

    if (!known(lhSession))
        return MAPI_E_INVALID_SESSION;
    if (path == NULL || (book = fopen(path, "r")) == NULL)
        return MAPI_USER_ABORT;
    while ((c = getc(book)) != EOF) {
        size++;
        if (c == '\n')
            lineCount++;
    }
    /* One block, the recipients then the book's text, so that MAPIFreeBuffer frees it all. */
    recips = calloc(1, lineCount * sizeof *recips + size + 1);
    if (recips == NULL) {
        fclose(book);
        return MAPI_E_INSUFFICIENT_MEMORY;
    }
    lines = (char *)(recips + lineCount);
    rewind(book);
    lines[fread(lines, 1, size, book)] = '\0';
    fclose(book);
    for (line = strtok(lines, "\r\n"); line != NULL; line = strtok(NULL, "\r\n")) {
        line += strspn(line, " \t");
        if (*line == '\0')
            continue;
        recips[count].ulRecipClass = MAPI_TO;
        split(line, &recips[count].lpszName, &recips[count].lpszAddress);
        count++;
    }
    *lpnNewRecips = count;
    *lppNewRecips = recips;
    return SUCCESS_SUCCESS;
}

ULONG MAPISendMail(LHANDLE lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage, ULONG flFlags,
                   ULONG ulReserved)
{
    static const char *const field[] = { NULL, "To", "Cc", "Bcc" };
    const char *outbox = getenv("MAPI32_OUTBOX");
    char path[4096], copied[4096];
    const char *name;
    FILE *mail;
    int fd;
    ULONG i;

    if (!known(lhSession))
        return MAPI_E_INVALID_SESSION;
    for (i = 0; i < lpMessage->nRecipCount; i++)
        if (lpMessage->lpRecips[i].ulRecipClass < MAPI_TO || lpMessage->lpRecips[i].ulRecipClass > MAPI_BCC)
            return MAPI_E_BAD_RECIPTYPE;
    for (i = 0; i < lpMessage->nFileCount; i++)
        if (access(lpMessage->lpFiles[i].lpszPathName, R_OK) != 0)
            return MAPI_E_ATTACHMENT_NOT_FOUND;
    if (outbox == NULL || snprintf(path, sizeof path, "%s/mail-XXXXXX.eml", outbox) >= (int)sizeof path
        || (fd = mkstemps(path, 4)) < 0)
        return MAPI_E_FAILURE;
    mail = fdopen(fd, "w");
    for (i = 0; i < lpMessage->nRecipCount; i++)
        fprintf(mail, "%s: %s <%s>\n", field[lpMessage->lpRecips[i].ulRecipClass],
                text(lpMessage->lpRecips[i].lpszName), text(lpMessage->lpRecips[i].lpszAddress));
    fprintf(mail, "Subject: %s\n", text(lpMessage->lpszSubject));
    for (i = 0; i < lpMessage->nFileCount; i++) {
        const char *from = lpMessage->lpFiles[i].lpszPathName;

        name = lpMessage->lpFiles[i].lpszFileName;
        if (name == NULL)
            name = strrchr(from, '/') != NULL ? strrchr(from, '/') + 1 : from;
        /* The copy is named after the message: mail-XXXXXX-<n>-<name>. */
        snprintf(copied, sizeof copied, "%.*s-%u-%s", (int)strlen(path) - 4, path, (unsigned)i + 1, name);
        if (!copy(from, copied)) {
            fclose(mail);
            remove(path);
            return MAPI_E_ATTACHMENT_WRITE_FAILURE;
        }
        fprintf(mail, "X-Attachment: %s\nX-Attachment-Path: %s\nX-Attachment-Copy: %s\n",
                name, from, strrchr(copied, '/') + 1);
    }
    fprintf(mail, "\n%s", text(lpMessage->lpszNoteText));
    if (fclose(mail) != 0) {
        remove(path);
        return MAPI_E_FAILURE;
    }
    return SUCCESS_SUCCESS;
}

ULONG MAPIFreeBuffer(void *pv)
{
    free(pv);
    return SUCCESS_SUCCESS;
}

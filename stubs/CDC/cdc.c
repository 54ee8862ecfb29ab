/*
 * Stand-in for CDC.DLL, the add-in's native library, which needs the CAM host's own libraries
 * and can't be had on these machines. Built by the add-in's project as a shared object named
 * CDC.DLL beside the add-in. It serves:
 *  - the folders: GetCHookDir (setting CDC_CHOOK_DIR, default the folder of this library) and
 *    GetCurrentMCDir (setting CDC_MC_DIR, default the current folder);
 *  - the string table of the resource library CD_CompareRes: InitResDLLs reads the resource
 *    script CD_CompareRes.rc from the CHook folder, GetResStr reads an id, FreeResDLLs frees it;
 *  - GetDialogHelp, a plain stand-in of the help viewer: it writes the file and topic to
 *    standard error;
 *  - EnableLog: a log of the library's calls, in CDC_log.txt in the temp folder (TMPDIR, /tmp);
 *  - the control definitions, read from the stand-in file formats below (the host's own files
 *    are binary formats of its own, which can't be had):
 *
 * A control definition file (*.mcam-control) holds one or more definitions, one keyword a line;
 * blank lines and lines starting with # are skipped:
 *     DEFINITION <type code> <post>     starts a definition: 0 MILL, 1 ROUTER, 2 LATHE, 3 WIRE,
 *                                       4 MILL-TURN; the post is relative to the file's folder,
 *                                       or absolute (NONE for none)
 *     PAGE <page name>                  starts a page of the definition
 *     ITEM <item name> = <value>        an item of the page and its value
 *     TEXTPAGE <page name>              starts a page of the post text set
 *     TEXT <entry name> = <value>       an entry of the post text page
 *
 * A machine definition file (*.mcam-mmd, -lmd, -rmd, -wmd):
 *     MACHINE <type code>
 *     CONTROL <control definition file, relative to this file's folder, or absolute>
 *     POST <post, relative to this file's folder, or absolute>
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <limits.h>

#define BUF_CHARS 260 /* the add-in's StringBuilder buffers hold 260 characters */
#define RES_LIB_CD_COMPARE 1

static const char *type_names[] = { "MILL", "ROUTER", "LATHE", "WIRE", "MILL-TURN" };

/* ---- logging ---- */

static int log_enabled;

static void log_call(const char *fmt, ...)
{
    char path[PATH_MAX];
    const char *tmp = getenv("TMPDIR");
    FILE *f;
    va_list ap;
    if (!log_enabled)
        return;
    snprintf(path, sizeof path, "%s/CDC_log.txt", tmp && *tmp ? tmp : "/tmp");
    f = fopen(path, "a");
    if (!f)
        return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    fclose(f);
}

void EnableLog(int enable)
{
    log_enabled = enable;
    log_call("EnableLog(%d)", enable);
}

/* ---- folders ---- */

static void copy_out(char *buf, const char *text)
{
    snprintf(buf, BUF_CHARS, "%s", text);
}

static void chook_dir(char *dir, size_t size)
{
    const char *setting = getenv("CDC_CHOOK_DIR");
    Dl_info info;
    if (setting && *setting) {
        snprintf(dir, size, "%s", setting);
    } else if (dladdr((void *)chook_dir, &info) && info.dli_fname) {
        char *slash;
        snprintf(dir, size, "%s", info.dli_fname);
        slash = strrchr(dir, '/');
        if (slash)
            *slash = '\0';
        else
            snprintf(dir, size, ".");
    } else {
        snprintf(dir, size, ".");
    }
}

int GetCHookDir(char *buf)
{
    char dir[PATH_MAX];
    chook_dir(dir, sizeof dir);
    copy_out(buf, dir);
    log_call("GetCHookDir -> %s", buf);
    return 1;
}

int GetCurrentMCDir(char *buf)
{
    const char *setting = getenv("CDC_MC_DIR");
    char dir[PATH_MAX];
    if (setting && *setting)
        snprintf(dir, sizeof dir, "%s", setting);
    else if (!getcwd(dir, sizeof dir))
        snprintf(dir, sizeof dir, ".");
    copy_out(buf, dir);
    log_call("GetCurrentMCDir -> %s", buf);
    return 1;
}

/* ---- the string table ---- */

struct res_string { int id; char *text; };
static struct res_string *strings;
static int string_count;

void FreeResDLLs(void)
{
    int i;
    for (i = 0; i < string_count; i++)
        free(strings[i].text);
    free(strings);
    strings = NULL;
    string_count = 0;
    log_call("FreeResDLLs");
}

/* Reads the quoted string at p (RC escapes: "" \n \t \\ \"); returns a new string or NULL. */
static char *parse_rc_string(const char *p)
{
    char *out = malloc(strlen(p) + 1), *o = out;
    if (!out || *p++ != '"') {
        free(out);
        return NULL;
    }
    for (; *p; p++) {
        if (*p == '"') {
            if (p[1] != '"')
                break;
            *o++ = *++p;
        } else if (*p == '\\' && p[1]) {
            p++;
            *o++ = *p == 'n' ? '\n' : *p == 't' ? '\t' : *p;
        } else {
            *o++ = *p;
        }
    }
    *o = '\0';
    return out;
}

/* Loads every "<id> "text"" line of CD_CompareRes.rc in the CHook folder. */
int InitResDLLs(void)
{
    char dir[PATH_MAX], path[PATH_MAX + 32], line[2048];
    FILE *f;
    FreeResDLLs();
    chook_dir(dir, sizeof dir);
    snprintf(path, sizeof path, "%s/CD_CompareRes.rc", dir);
    f = fopen(path, "r");
    if (!f) {
        fprintf(stderr, "CDC.DLL: the string table of CD_CompareRes could not be loaded from %s\n", path);
        log_call("InitResDLLs -> 0");
        return 0;
    }
    while (fgets(line, sizeof line, f)) {
        char *p = line, *end, *text;
        long id;
        while (*p == ' ' || *p == '\t')
            p++;
        id = strtol(p, &end, 10);
        if (end == p)
            continue;
        p = end + strspn(end, " \t,");
        line[strcspn(line, "\r\n")] = '\0';
        text = parse_rc_string(p);
        if (!text)
            continue;
        strings = realloc(strings, (string_count + 1) * sizeof *strings);
        strings[string_count].id = (int)id;
        strings[string_count++].text = text;
    }
    fclose(f);
    log_call("InitResDLLs -> %d strings", string_count);
    return string_count > 0;
}

int GetResStr(int dll, int ids, char *buf)
{
    int i;
    buf[0] = '\0';
    if (dll == RES_LIB_CD_COMPARE) {
        for (i = 0; i < string_count; i++) {
            if (strings[i].id == ids) {
                snprintf(buf, BUF_CHARS, "%s", strings[i].text);
                return 1;
            }
        }
    }
    log_call("GetResStr(%d, %d) -> not found", dll, ids);
    return 0;
}

/* ---- help viewer ---- */

int GetDialogHelp(const char *helpFile, int helpId)
{
    fprintf(stderr, "help viewer: %s topic %d\n", helpFile, helpId);
    fflush(stderr);
    log_call("GetDialogHelp(%s, %d)", helpFile, helpId);
    return 1;
}

/* ---- control definitions ---- */

/* The folder of file, with its trailing slash, into dir. */
static void folder_of(const char *file, char *dir, size_t size)
{
    const char *slash = strrchr(file, '/');
    size_t n = slash ? (size_t)(slash - file + 1) : 0;
    if (n >= size)
        n = size - 1;
    memcpy(dir, file, n);
    dir[n] = '\0';
}

/* A path named in a stand-in file, relative to that file's folder unless absolute. */
static void resolve(const char *named, const char *file, char *out, size_t size)
{
    char dir[PATH_MAX];
    if (named[0] == '/') {
        snprintf(out, size, "%s", named);
        return;
    }
    folder_of(file, dir, sizeof dir);
    snprintf(out, size, "%s%s", dir, named);
}

static const char *type_name(int type)
{
    return type >= 0 && type <= 4 ? type_names[type] : "?UNKNOWN?";
}

/* Splits "KEYWORD rest" in place: returns the rest, or NULL for a blank or comment line. */
static char *keyword(char *line, char **rest)
{
    char *p = line + strspn(line, " \t");
    line[strcspn(line, "\r\n")] = '\0';
    if (*p == '\0' || *p == '#')
        return NULL;
    *rest = p + strcspn(p, " \t");
    if (**rest)
        *(*rest)++ = '\0';
    *rest += strspn(*rest, " \t");
    return p;
}

static void xml_escaped(FILE *f, const char *s)
{
    for (; *s; s++) {
        switch (*s) {
        case '&': fputs("&amp;", f); break;
        case '<': fputs("&lt;", f); break;
        case '>': fputs("&gt;", f); break;
        case '"': fputs("&quot;", f); break;
        case '\'': fputs("&apos;", f); break;
        default: fputc(*s, f);
        }
    }
}

static void xml_element(FILE *f, const char *name, const char *text)
{
    fprintf(f, "<%s>", name);
    xml_escaped(f, text);
    fprintf(f, "</%s>", name);
}

static void write_cd_row(FILE *f, const char *control, int type, const char *post)
{
    char code[16];
    snprintf(code, sizeof code, "%d", type);
    fputs("  <CD>", f);
    xml_element(f, "CD_Name", control);
    xml_element(f, "CD_Type", code);
    xml_element(f, "CD_TypeName", type_name(type));
    xml_element(f, "PST", post);
    fputs("</CD>\n", f);
}

/* Reads "DEFINITION <type> <post>" into its type and resolved post; 0 where it is malformed. */
static int definition_header(const char *rest, const char *controlFile, int *type, char *post, size_t size)
{
    char *end;
    long code = strtol(rest, &end, 10);
    if (end == rest)
        return 0;
    end += strspn(end, " \t");
    *type = (int)code;
    resolve(end, controlFile, post, size);
    return 1;
}

int GetDefintionsInFile(const char *listFile, const char *controlFile)
{
    char line[4096], post[PATH_MAX], *rest, *key;
    int count = 0, type;
    FILE *in = fopen(controlFile, "r"), *out;
    if (!in) {
        log_call("GetDefintionsInFile(%s, %s) -> 0", listFile, controlFile);
        return 0;
    }
    out = fopen(listFile, "w");
    if (!out) {
        fclose(in);
        return 0;
    }
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<CD_LIST>\n", out);
    while (fgets(line, sizeof line, in)) {
        key = keyword(line, &rest);
        if (key && strcmp(key, "DEFINITION") == 0
            && definition_header(rest, controlFile, &type, post, sizeof post)) {
            write_cd_row(out, controlFile, type, post);
            count++;
        }
    }
    fputs("</CD_LIST>\n", out);
    fclose(out);
    fclose(in);
    log_call("GetDefintionsInFile(%s, %s) -> %d", listFile, controlFile, count);
    return count;
}

int GetCDefFromMD(const char *listFile, const char *machineFile)
{
    char line[4096], control[PATH_MAX] = "", post[PATH_MAX] = "", *rest, *key;
    int type = -1;
    FILE *in = fopen(machineFile, "r"), *out;
    if (in) {
        while (fgets(line, sizeof line, in)) {
            key = keyword(line, &rest);
            if (!key)
                continue;
            if (strcmp(key, "MACHINE") == 0)
                type = atoi(rest);
            else if (strcmp(key, "CONTROL") == 0)
                resolve(rest, machineFile, control, sizeof control);
            else if (strcmp(key, "POST") == 0)
                resolve(rest, machineFile, post, sizeof post);
        }
        fclose(in);
    }
    out = (type >= 0 && control[0] && post[0]) ? fopen(listFile, "w") : NULL;
    log_call("GetCDefFromMD(%s, %s) -> %d", listFile, machineFile, out != NULL);
    if (!out)
        return 0;
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<CD_LIST>\n", out);
    write_cd_row(out, control, type, post);
    fputs("</CD_LIST>\n", out);
    fclose(out);
    return 1;
}

/* The post text set's file beside xmlFile: Control_Data1.xml gives Control_Data1_TEXT.xml. */
static void text_file_name(const char *xmlFile, char *out, size_t size)
{
    const char *dot = strrchr(xmlFile, '.'), *slash = strrchr(xmlFile, '/');
    if (!dot || (slash && dot < slash))
        dot = xmlFile + strlen(xmlFile);
    snprintf(out, size, "%.*s_TEXT%s", (int)(dot - xmlFile), xmlFile, dot);
}

static void open_set(FILE *f, const char *dataSet)
{
    fputs("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<_page_set_>\n  ", f);
    xml_element(f, "_data_set_", dataSet);
    fputc('\n', f);
}

/* Ends the open page of f, if any, and starts the next. */
static void next_page(FILE *f, int *pageOpen, const char *name)
{
    if (*pageOpen)
        fputs("  </_topic_>\n", f);
    fputs("  <_topic_>", f);
    xml_element(f, "_topic_name_", name);
    fputc('\n', f);
    *pageOpen = 1;
}

static void item(FILE *f, char *rest)
{
    char *eq = strstr(rest, " = ");
    const char *value = "";
    if (eq) {
        *eq = '\0';
        value = eq + 3;
    }
    fputs("    <_item_>", f);
    xml_element(f, "_name_", rest);
    xml_element(f, "_data_", value);
    fputs("</_item_>\n", f);
}

static void close_set(FILE *f, int pageOpen)
{
    if (pageOpen)
        fputs("  </_topic_>\n", f);
    fputs("</_page_set_>\n", f);
}

int CreateXMLFile(const char *controlFile, const char *post, int type, const char *xmlFile)
{
    char line[4096], defPost[PATH_MAX], textFile[PATH_MAX + 8], dataSet[64], *rest, *key;
    int defType, inDefinition = 0, found = 0, pageOpen = 0, textPageOpen = 0;
    FILE *in = fopen(controlFile, "r"), *xml = NULL, *text = NULL;
    if (in) {
        text_file_name(xmlFile, textFile, sizeof textFile);
        while (fgets(line, sizeof line, in)) {
            key = keyword(line, &rest);
            if (!key)
                continue;
            if (strcmp(key, "DEFINITION") == 0) {
                if (found)
                    break;
                inDefinition = definition_header(rest, controlFile, &defType, defPost, sizeof defPost)
                    && defType == type && strcmp(defPost, post) == 0;
                if (inDefinition) {
                    found = 1;
                    xml = fopen(xmlFile, "w");
                    text = fopen(textFile, "w");
                    if (!xml || !text)
                        break;
                    open_set(xml, type_name(type));
                    snprintf(dataSet, sizeof dataSet, "%s POST TEXT", type_name(type));
                    open_set(text, dataSet);
                }
            } else if (inDefinition && strcmp(key, "PAGE") == 0) {
                next_page(xml, &pageOpen, rest);
            } else if (inDefinition && strcmp(key, "ITEM") == 0 && pageOpen) {
                item(xml, rest);
            } else if (inDefinition && strcmp(key, "TEXTPAGE") == 0) {
                next_page(text, &textPageOpen, rest);
            } else if (inDefinition && strcmp(key, "TEXT") == 0 && textPageOpen) {
                item(text, rest);
            }
        }
        fclose(in);
    }
    found = found && xml && text;
    if (found) {
        close_set(xml, pageOpen);
        close_set(text, textPageOpen);
    }
    if (xml)
        fclose(xml);
    if (text)
        fclose(text);
    log_call("CreateXMLFile(%s, %s, %d, %s) -> %d", controlFile, post, type, xmlFile, found);
    return found;
}

/* Stand-in for the label printer's zdPrintLab.dll and the printer itself, which these
 * machines lack: the functions FormMain.bnPrint_Click calls, with PrintLab.zdPrintLab.cs's signatures
 * (strings arrive as UTF-8, PTK_DrawTextTrueTypeW's as UTF-16; bool as a 4-byte int). The
 * calls build up the label and PTK_PrintLabel appends it as readable text to the file named
 * by ZDPRINTLAB_OUTPUT, or to zdPrintLab-labels.txt in the working folder when that is unset. */
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RESULT_SUCCESS = 0, RESULT_FAIL = 1, RESULT_FOPEN_FAIL = 10, RESULT_HAND_INVALID = 99 };

static char printer[256];
static int open_port;
static unsigned speed, darkness, height, gaplen, offset, width;
static int auto_dect;
static char items[65536];

static void add_item(const char *text)
{
    strncat(items, text, sizeof(items) - strlen(items) - 1);
}

/* PTK_DrawTextTrueTypeW's UTF-16 strings, as UTF-8 for the label file */
static void from_utf16(const char *text, char *out, size_t size)
{
    char *in = (char *)text;
    size_t in_left = 0, out_left = size - 1;
    iconv_t cd = iconv_open("UTF-8", "UTF-16LE");
    while (text[in_left] != 0 || text[in_left + 1] != 0)
    {
        in_left += 2;
    }
    iconv(cd, &in, &in_left, &out, &out_left);
    *out = '\0';
    iconv_close(cd);
}

int OpenPort(const char *port)
{
    if (port == NULL || port[0] == '\0')
    {
        return RESULT_FAIL;
    }
    snprintf(printer, sizeof(printer), "%s", port);
    open_port = 1;
    return RESULT_SUCCESS;
}

int ClosePort(void)
{
    open_port = 0;
    return RESULT_SUCCESS;
}

int PTK_ClearBuffer(void)
{
    items[0] = '\0';
    return open_port ? RESULT_SUCCESS : RESULT_HAND_INVALID;
}

void PTK_PcxGraphicsDel(const char *key)
{
    (void)key; /* the stand-in printer stores no graphics */
}

int PTK_SetPrintSpeed(unsigned value)
{
    speed = value;
    return open_port ? RESULT_SUCCESS : RESULT_HAND_INVALID;
}

int PTK_SetDarkness(unsigned value)
{
    darkness = value;
    return open_port ? RESULT_SUCCESS : RESULT_HAND_INVALID;
}

int PTK_SetLabelHeight(unsigned value, unsigned gap, unsigned off, int dect)
{
    height = value;
    gaplen = gap;
    offset = off;
    auto_dect = dect;
    return open_port ? RESULT_SUCCESS : RESULT_HAND_INVALID;
}

int PTK_SetLabelWidth(unsigned value)
{
    width = value;
    return open_port ? RESULT_SUCCESS : RESULT_HAND_INVALID;
}

int PTK_DrawBar2D_QREx(unsigned left, unsigned top, unsigned ratio, unsigned size, unsigned ec_level,
                       unsigned reverse, unsigned mask, const char *key, const char *data)
{
    char line[4096];
    if (!open_port)
    {
        return RESULT_HAND_INVALID;
    }
    snprintf(line, sizeof(line), "QR left=%u top=%u ratio=%u size=%u ec_level=%u reverse=%u mask=%u key=%s data=%s\n",
             left, top, ratio, size, ec_level, reverse, mask, key, data);
    add_item(line);
    return RESULT_SUCCESS;
}

int PTK_DrawTextTrueTypeW(int left, int top, int font_height, int font_angle, const char *font_name,
                          int font_orientation, int font_weight, int italic, int underline, int strike_out,
                          const char *key, const char *data)
{
    char line[4096], font[256], key8[256], data8[1024];
    if (!open_port)
    {
        return RESULT_HAND_INVALID;
    }
    from_utf16(font_name, font, sizeof(font));
    from_utf16(key, key8, sizeof(key8));
    from_utf16(data, data8, sizeof(data8));
    snprintf(line, sizeof(line), "TEXT left=%d top=%d height=%d angle=%d font=%s orientation=%d weight=%d italic=%d underline=%d strikeout=%d key=%s data=%s\n",
             left, top, font_height, font_angle, font, font_orientation, font_weight, italic, underline, strike_out, key8, data8);
    add_item(line);
    return RESULT_SUCCESS;
}

int PTK_PrintLabel(unsigned copies, unsigned mode)
{
    const char *path = getenv("ZDPRINTLAB_OUTPUT");
    FILE *file;
    if (!open_port)
    {
        return RESULT_HAND_INVALID;
    }
    file = fopen(path != NULL && path[0] != '\0' ? path : "zdPrintLab-labels.txt", "a");
    if (file == NULL)
    {
        return RESULT_FOPEN_FAIL;
    }
    fprintf(file, "LABEL printer=%s\nspeed=%u darkness=%u\nheight=%u gap=%u offset=%u auto_detect=%d\nwidth=%u\n%scopies=%u mode=%u\nEND\n",
            printer, speed, darkness, height, gaplen, offset, auto_dect, width, items, copies, mode);
    fclose(file);
    return RESULT_SUCCESS;
}

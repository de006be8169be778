/* Stand-in for SNBC's POSDLL.dll, the BTP-S80 receipt printer's library (TalriFen's
   SNBCPrinter and SNBCCashDrawer), built by build.sh as libPOSDLL.so. POS_Open "connects" by
   opening the file named by POSDLL_FILE (posdll-printer.txt in the working directory when unset)
   for appending, and what is printed goes there as text: a cut as "-- cut --", a bitmap as
   "[bitmap PATH]", a drawer kick as "[drawer N opened]". Calls return 1001 (POS_SUCCESS) when
   they worked and 1002 (POS_FAIL) otherwise, for example when the printer is not open; POS_Open
   returns a handle, or -1. */
#include <stdio.h>
#include <stdlib.h>

#define POS_SUCCESS 1001
#define POS_FAIL 1002
#define MAX_AREA_WIDTH 640 /* dots: 80 mm at 8 dots a millimetre */

static FILE *out;
static int print_mode, area_width = 576, line_spacing, right_spacing;

static int print(const char *text)
{
    if (!out)
        return POS_FAIL;
    fputs(text, out);
    fflush(out);
    return POS_SUCCESS;
}

int POS_Open(const char *name, int baud, int data_bits, int stop_bits, int parity, int param)
{
    const char *file = getenv("POSDLL_FILE");
    if (out)
        return -1;
    out = fopen(file && *file ? file : "posdll-printer.txt", "a");
    return out ? 1 : -1;
}

int POS_Close(void)
{
    if (!out)
        return POS_FAIL;
    fclose(out);
    out = NULL;
    return POS_SUCCESS;
}

int POS_Reset(void)
{
    print_mode = line_spacing = right_spacing = 0;
    return out ? POS_SUCCESS : POS_FAIL;
}

int POS_SetMode(int mode)
{
    if (!out || (mode != 0 && mode != 1))
        return POS_FAIL;
    print_mode = mode;
    return POS_SUCCESS;
}

int POS_SetMotionUnit(int x, int y)
{
    return out && x > 0 && y > 0 ? POS_SUCCESS : POS_FAIL;
}

int POS_SetRightSpacing(int distance)
{
    if (!out || distance < 0)
        return POS_FAIL;
    right_spacing = distance;
    return POS_SUCCESS;
}

int POS_SetLineSpacing(int distance)
{
    if (!out || distance < 0)
        return POS_FAIL;
    line_spacing = distance;
    return POS_SUCCESS;
}

int POS_S_SetAreaWidth(int width)
{
    if (!out || width <= 0 || width > MAX_AREA_WIDTH)
        return POS_FAIL;
    area_width = width;
    return POS_SUCCESS;
}

int POS_CutPaper(int mode, int distance)
{
    return distance < 0 || distance > 255 ? POS_FAIL : print("-- cut --\n");
}

int POS_FeedLine(void)
{
    return print("\n");
}

int POS_S_TextOut(const char *text, int x, int width_times, int height_times, int font_type, int font_style)
{
    if (!text || width_times < 1 || height_times < 1)
        return POS_FAIL;
    return print(text) == POS_SUCCESS ? print("\n") : POS_FAIL;
}

int POS_Raster_DownloadAndPrintBmp(const char *path, int x)
{
    char line[1100];
    FILE *bmp = path ? fopen(path, "rb") : NULL;
    if (!bmp)
        return POS_FAIL;
    fclose(bmp);
    snprintf(line, sizeof line, "[bitmap %s]\n", path);
    return print(line);
}

int POS_KickOutDrawer(int id, int on_times, int off_times)
{
    char line[40];
    if (id != 0 && id != 1)
        return POS_FAIL;
    snprintf(line, sizeof line, "[drawer %d opened]\n", id);
    return print(line);
}

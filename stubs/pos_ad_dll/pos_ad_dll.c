/*
 * Stand-in for pos_ad_dll.dll, the library of the Toledo iSmart PC scale (weighing module and
 * built-in printer) that CalculateWeightScale.ToledoISmartEvo calls. It is not the device: it
 * lets the driver run on a machine without the scale.
 *
 * The load on the scale is what a tester writes into a text file: a weight in kg, optionally
 * followed by the word "moving" while the load is not yet steady. The file is named by the
 * environment variable POS_AD_LOAD_FILE (default pos_ad_load.txt in the working directory).
 * What the printer prints is appended to the file named by POS_AD_PRINT_FILE (default
 * pos_ad_print.txt): text lines as sent, a bitmap as a line "[bitmap WxH angle A] path".
 *
 * The scale keeps its zero point and its tare in memory while the library is loaded.
 * Capacity 15 kg; a gross weight above it is overload, below zero underload. Zeroing is
 * allowed within 2 % of capacity around the power-on zero.
 *
 * Built by build.sh: gcc -shared -fPIC -o libpos_ad_dll.so pos_ad_dll.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <math.h>

#define OK 240
#define FAILED 0
#define CAPACITY 15.0
#define ZERO_RANGE (CAPACITY * 0.02)

static double zero_offset; /* load at the zero point set by set_zero */
static double tare;        /* 0 when no tare is set */
static char *job;          /* lines queued for the printer until BeginPrint */
static size_t job_len;
static int contrast = 5;

static const char *file_name(const char *var, const char *fallback)
{
    const char *name = getenv(var);
    return name && *name ? name : fallback;
}

/* Reads the load file. Returns 0 when there is no readable load. */
static int read_load(double *gross, int *stable)
{
    FILE *f = fopen(file_name("POS_AD_LOAD_FILE", "pos_ad_load.txt"), "r");
    char word[32] = "";
    double load;
    int n;
    if (!f)
        return 0;
    n = fscanf(f, "%lf %31s", &load, word);
    fclose(f);
    if (n < 1)
        return 0;
    *gross = load - zero_offset;
    *stable = strcmp(word, "moving") != 0;
    return 1;
}

static void put_weight(char *buf, double kg)
{
    snprintf(buf, 32, "%.3f", kg);
}

/* buf (32 bytes): [0] status bits (1 stable, 2 zero, 4 tare set), [1..7] net weight,
   [8] separator, [9..15] tare. Returns -1 underload, -2 overload, 240 read. */
int read_standard_stdcall(unsigned char *buf)
{
    double gross;
    int stable;
    char text[40];
    if (!read_load(&gross, &stable))
        return FAILED;
    if (gross < 0)
        return -1;
    if (gross > CAPACITY)
        return -2;
    memset(buf, 0, 32);
    buf[0] = (stable ? 1 : 0) | (fabs(gross) < 0.0005 ? 2 : 0) | (tare > 0 ? 4 : 0);
    snprintf(text, sizeof text, "%7.3f,%7.3f", gross - tare, tare);
    memcpy(buf + 1, text, 15);
    return OK;
}

/* Sets the tare to the value sent as text. 1: tare already set or load moving, 2: value not
   above zero, 3: value above capacity. */
int send_pre_tare(const char *value)
{
    double gross, v;
    int stable;
    char text[17];
    if (!read_load(&gross, &stable))
        return FAILED;
    strncpy(text, value, 16);
    text[16] = 0;
    v = atof(text);
    if (tare > 0 || !stable)
        return 1;
    if (v <= 0)
        return 2;
    if (v > CAPACITY)
        return 3;
    tare = v;
    return OK;
}

/* Takes the gross weight on the scale as the tare and writes it into buf. */
int set_tare_bykey(char *buf)
{
    double gross;
    int stable;
    if (!read_load(&gross, &stable))
        return FAILED;
    if (tare > 0 || !stable)
        return 1;
    if (gross <= 0)
        return 2;
    if (gross > CAPACITY)
        return 3;
    tare = gross;
    put_weight(buf, tare);
    return OK;
}

/* Clears the tare when the scale is steady and empty; writes the net weight then shown. */
int clear_tare(char *buf)
{
    double gross;
    int stable;
    if (!read_load(&gross, &stable))
        return FAILED;
    if (gross > CAPACITY)
        return 3;
    if (gross < 0)
        return 2;
    if (!stable || gross >= 0.0005)
        return 1;
    tare = 0;
    put_weight(buf, gross);
    return OK;
}

/* Makes the present load the zero point. 1: moving or tare set, 3: outside the zero range. */
int set_zero(void)
{
    double gross;
    int stable;
    if (!read_load(&gross, &stable))
        return FAILED;
    if (!stable || tare > 0)
        return 1;
    if (fabs(gross + zero_offset) > ZERO_RANGE)
        return 3;
    zero_offset += gross;
    return OK;
}

static void queue(const char *text, size_t len)
{
    job = realloc(job, job_len + len + 1);
    memcpy(job + job_len, text, len);
    job_len += len;
    job[job_len] = 0;
}

/* Queues one text for the printer; carriage returns are dropped and the text ends its line. */
int PrintText(const char *text, int font_size)
{
    size_t i, len = text ? strlen(text) : 0;
    (void)font_size;
    for (i = 0; i < len; i++)
        if (text[i] != '\r')
            queue(text + i, 1);
    if (!len || text[len - 1] != '\n')
        queue("\n", 1);
    return OK;
}

int PrintTextByPaperWidth(const char *text, int font_size, int paper_width)
{
    if (paper_width <= 0)
        return FAILED;
    return PrintText(text, font_size);
}

/* Queues a BMP file; Windows paths with backslashes are accepted. */
int PrintBitmapFile(const char *path, int angle)
{
    char name[1024], line[1200];
    unsigned char head[26];
    size_t i;
    FILE *f;
    if (!path || strlen(path) >= sizeof name)
        return FAILED;
    for (i = 0; path[i]; i++)
        name[i] = path[i] == '\\' ? '/' : path[i];
    name[i] = 0;
    f = fopen(name, "rb");
    if (!f)
        return FAILED;
    i = fread(head, 1, sizeof head, f);
    fclose(f);
    if (i < sizeof head || head[0] != 'B' || head[1] != 'M')
        return FAILED;
    snprintf(line, sizeof line, "[bitmap %dx%d angle %d] %s\n",
             head[18] | head[19] << 8 | head[20] << 16 | head[21] << 24,
             abs(head[22] | head[23] << 8 | head[24] << 16 | head[25] << 24), angle, path);
    queue(line, strlen(line));
    return OK;
}

int SetPrintContrast(int level)
{
    if (level < 0)
        return FAILED;
    contrast = level;
    return OK;
}

/* Prints what was queued: appends it to the print file and empties the queue. */
int BeginPrint(int print_type)
{
    FILE *f;
    (void)print_type;
    if (!job_len)
        return OK;
    f = fopen(file_name("POS_AD_PRINT_FILE", "pos_ad_print.txt"), "ab");
    if (!f)
        return FAILED;
    fwrite(job, 1, job_len, f);
    fclose(f);
    job_len = 0;
    return OK;
}

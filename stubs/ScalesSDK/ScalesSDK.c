/* Stand-in for the 1+1 scale's ScalesSDK.dll (TalriFen's OnePlus1Scale), built by build.sh as
   libScalesSDK.so. The gross weight in kilograms is read from the file named by SCALE_WEIGHT_FILE
   (scale-weight.txt in the working directory when unset; no file means an empty scale), for
   example "1.250". OPO_GetResult answers "3,STATUS,ZERO,KG,NET,TARE,GROSS": 3 decimals; status S
   (stable), F (over the 15 kg capacity) or U (below zero); ZERO is "->0<-" when the net weight is
   zero. Calls return 1 when they worked and 0 otherwise, for example before OPO_Open. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CAPACITY_KG 15.0
#define RESULT_CAPACITY 256

static int opened;
static double zero_kg, tare_kg;

static double gross(void)
{
    const char *name = getenv("SCALE_WEIGHT_FILE");
    FILE *file = fopen(name && *name ? name : "scale-weight.txt", "r");
    double kg = 0;
    if (file)
    {
        if (fscanf(file, "%lf", &kg) != 1)
            kg = 0;
        fclose(file);
    }
    return kg - zero_kg;
}

int OPO_Open(const char *port)
{
    if (opened || !port || !*port)
        return 0;
    opened = 1;
    return 1;
}

int OPO_Close(void)
{
    if (!opened)
        return 0;
    opened = 0;
    return 1;
}

int OPO_GetResult(char *info)
{
    double g, net;
    const char *status;
    if (!opened)
        return 0;
    g = gross();
    net = g - tare_kg;
    status = g > CAPACITY_KG ? "F" : g < 0 ? "U" : "S";
    snprintf(info, RESULT_CAPACITY, "3,%s,%s,KG,%.3f,%.3f,%.3f", status,
             *status == 'S' && net > -0.0005 && net < 0.0005 ? "->0<-" : "", net, tare_kg, g);
    return 1;
}

/* Takes the weight on the scale as tare, or clears a tare already taken. */
int OPO_Tare(void)
{
    double g;
    if (!opened)
        return 0;
    g = gross();
    tare_kg = tare_kg > 0 || g < 0 ? 0 : g;
    return 1;
}

/* Takes the weight on the scale as the new zero. */
int OPO_Zero(void)
{
    if (!opened)
        return 0;
    zero_kg += gross();
    return 1;
}

/* Stand-in for the native Windows libraries that renraVo imports: printtolib.dll (StartGetJobId,
 * GetJobId, EndGetJobId, JobStatus), winspool.drv (SetDefaultPrinter) and kernel32.dll
 * (LoadLibrary). renraVo.dll.config maps all three to this library. It reads and writes the spool
 * folder of the spooler stand-in (stubs/Printing.cs). JobStatus: 0 queued, 4 printed, -1 unknown. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static char printer[1024];
static int startJob = -1;

static void spoolPath(char *buf, size_t size, const char *rest)
{
    const char *root = getenv("EVTALOR_SPOOL");
    const char *tmp = getenv("TMPDIR");
    if (root)
        snprintf(buf, size, "%s/%s", root, rest);
    else
        snprintf(buf, size, "%s/evtaLorSpool/%s", tmp ? tmp : "/tmp", rest);
}

static int exists(const char *rest)
{
    char path[4096];
    struct stat st;
    spoolPath(path, sizeof path, rest);
    return stat(path, &st) == 0;
}

static int lastJob(void)
{
    char path[4096];
    int job = 0;
    FILE *f;
    spoolPath(path, sizeof path, "jobs");
    f = fopen(path, "r");
    if (f) {
        if (fscanf(f, "%d", &job) != 1)
            job = 0;
        fclose(f);
    }
    return job;
}

/* Remembers the printer and the last job, so that GetJobId finds the job printed after it. */
int StartGetJobId(const char *name)
{
    snprintf(printer, sizeof printer, "%s", name);
    startJob = lastJob();
    return exists(printer);
}

int GetJobId(void)
{
    char rest[2048];
    int job, last = lastJob();
    for (job = startJob + 1; startJob >= 0 && job <= last; job++) {
        snprintf(rest, sizeof rest, "%s/%d", printer, job);
        if (exists(rest))
            return job;
    }
    return 0;
}

int EndGetJobId(void)
{
    startJob = -1;
    printer[0] = 0;
    return 1;
}

int JobStatus(unsigned int jobid)
{
    char path[4096], rest[2048];
    int status = -1;
    struct dirent *entry;
    DIR *dir;
    spoolPath(path, sizeof path, "");
    dir = opendir(path);
    while (dir && status == -1 && (entry = readdir(dir)) != NULL) {
        if (entry->d_name[0] == '.')
            continue;
        snprintf(rest, sizeof rest, "%s/%u.done", entry->d_name, jobid);
        if (exists(rest))
            status = 4;
        rest[strlen(rest) - 5] = 0;
        if (status == -1 && exists(rest))
            status = 0;
    }
    if (dir)
        closedir(dir);
    return status;
}

int SetDefaultPrinter(const char *name)
{
    char path[4096];
    FILE *f;
    if (!exists(name))
        return 0;
    spoolPath(path, sizeof path, "default");
    f = fopen(path, "w");
    if (!f)
        return 0;
    fputs(name, f);
    fclose(f);
    return 1;
}

/* The dllmap has loaded this library already; the handle is only checked for zero. */
void *LoadLibrary(const char *name)
{
    return (void *) 1;
}

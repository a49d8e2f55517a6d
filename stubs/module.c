/* Stand-in for the USB HID camera module that ObdaNor talks to, for running it under Mono on
 * Linux. One library (libsp3module.so) holds the module for the stand-ins of hid.dll,
 * setupapi.dll and kernel32.dll, which link against it, so the process sees one module.
 * - One HID interface (VID 0xF055, PID 0x5303, 65-byte reports), plugged in unless its folder
 *   ($SP3_DEVICE, devlog.h) holds a file named "unplugged".
 * - Each open handle has its own input queue (8192 reports, the oldest dropped beyond that);
 *   every input report goes to all of them. ReadFile waits for a report; CloseHandle wakes it.
 * - Flash: the 60 bytes (report bytes 5..64) written at address A are kept at offset 2*A of
 *   "flash.bin" in its folder, read when the module opens and saved on every write and erase;
 *   bytes never written read as 0. Erase mode 1 clears addresses below 0x1000.
 * - The camera sees the screen: the root window of $DISPLAY, grabbed again when the last grab is
 *   older than 100 ms, is mapped through a fixed perspective into a 752x480 grey frame (black
 *   outside the screen), with the screen's corners at top-left (56,40), top-right (696,40),
 *   bottom-left (16,440) and bottom-right (736,440). That is what it sees with its IR shutter
 *   (filter) open; with it closed, as at start, it sees only the infrared: a dark frame with a
 *   bright spot where each finger is down. Image tiles are cut from that frame.
 * - Touches: the module follows the file "touch" in its folder from its end (creating it if
 *   missing). One line is one frame, "X Y [X Y ...]", up to 10 contacts in screen pixels; a line
 *   without numbers lifts all fingers. At 50 frames a second it takes the next line, maps each
 *   contact through the same perspective to raw camera units (4 x the frame, 3008x1920; contacts
 *   outside the frame are not seen) and sends one touch report; while fingers are down and no
 *   line comes it sends the last frame again; a lift is sent once. Laser sync off stops the
 *   reports (lines still move the fingers), and an image session (a tile request or photo mode on,
 *   until stop image or photo mode off) holds them back with the lines that wait.
 * - Every output report the program writes is decoded into a line of out.log (devlog.h). */
#include "devlog.h"
#include "module.h"
#include <errno.h>
#include <fcntl.h>
#include <math.h>
#include <pthread.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define REPORT SP3MODULE_REPORT
#define QUEUE_SIZE 8192
#define MAX_HANDLES 64
#define FRAME_W 752
#define FRAME_H 480
#define FLASH_SIZE (2 * 0x10000 + 64)

const char sp3module_path[] =
    "\\\\?\\hid#vid_f055&pid_5303#7&1a2b3c4d&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";
const unsigned char sp3module_hid_guid[16] = {
    0xB2, 0x55, 0x1E, 0x4D, 0x6F, 0xF1, 0xCF, 0x11, 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30};

struct handle {
    intptr_t value;           /* 0 once closed */
    int readers;              /* ReadFile calls waiting on it */
    unsigned head, count;
    unsigned char (*queue)[REPORT];
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t arrived = PTHREAD_COND_INITIALIZER;
static struct handle handles[MAX_HANDLES];
static intptr_t next_value = 0x100;
static int started;
static int laser_sync = 1, image_session, shutter_open;

static unsigned char flash[FLASH_SIZE];
static size_t flash_used;

static Display *display;
static int screen_w, screen_h;
static double to_frame[9], to_screen[9];
static int *frame_source;     /* screen pixel sy * screen_w + sx for each frame pixel, or -1 */
static unsigned char screen_frame[FRAME_H * FRAME_W];
static struct timespec grabbed;
static int have_grab;

static int fingers_down;
static unsigned char held[REPORT];

/* ---- handles and queues ---- */

static struct handle *find(intptr_t value)
{
    if (value == 0) return NULL;
    for (int i = 0; i < MAX_HANDLES; i++)
        if (handles[i].value == value) return &handles[i];
    return NULL;
}

static void release(struct handle *h)
{
    free(h->queue);
    h->queue = NULL;
    h->head = h->count = 0;
}

static void enqueue(const unsigned char *report)
{
    for (int i = 0; i < MAX_HANDLES; i++) {
        struct handle *h = &handles[i];
        if (!h->value) continue;
        if (h->count == QUEUE_SIZE) {
            h->head = (h->head + 1) % QUEUE_SIZE;
            h->count--;
        }
        memcpy(h->queue[(h->head + h->count) % QUEUE_SIZE], report, REPORT);
        h->count++;
    }
    pthread_cond_broadcast(&arrived);
}

/* ---- flash ---- */

static void load_flash(void)
{
    char path[4200];
    device_path(path, sizeof path, "flash.bin");
    FILE *f = fopen(path, "rb");
    if (!f) return;
    flash_used = fread(flash, 1, sizeof flash, f);
    fclose(f);
}

static void save_flash(void)
{
    char path[4200];
    device_path(path, sizeof path, "flash.bin");
    FILE *f = fopen(path, "wb");
    if (!f) return;
    fwrite(flash, 1, flash_used, f);
    fclose(f);
}

/* ---- what the camera sees ---- */

static void map_point(const double *m, double u, double v, double *x, double *y)
{
    double w = m[6] * u + m[7] * v + m[8];
    *x = (m[0] * u + m[1] * v + m[2]) / w;
    *y = (m[3] * u + m[4] * v + m[5]) / w;
}

static void map_frame(void);

/* The projective map of the unit square (screen / size) onto the frame quadrilateral, and back.
 * The screen's corners are the fixed ones below, or those the file "camera" in the folder gives:
 * top-left, top-right, bottom-left, bottom-right, as "X Y" pairs in frame pixels. The file is
 * read again at every opening of the module, so a changed view holds from the next command. */
static void set_perspective(void)
{
    static char view[256] = "-";
    char path[4200], text[256] = "";
    double x0 = 56, y0 = 40, x1 = 696, y1 = 40, x2 = 736, y2 = 440, x3 = 16, y3 = 440, c[8];
    device_path(path, sizeof path, "camera");
    FILE *f = fopen(path, "r");
    if (f) {
        text[fread(text, 1, sizeof text - 1, f)] = 0;
        fclose(f);
    }
    if (!strcmp(text, view)) return;
    strcpy(view, text);
    if (sscanf(text, "%lf %lf %lf %lf %lf %lf %lf %lf", &c[0], &c[1], &c[2], &c[3], &c[4], &c[5], &c[6], &c[7]) == 8) {
        x0 = c[0]; y0 = c[1]; x1 = c[2]; y1 = c[3]; x3 = c[4]; y3 = c[5]; x2 = c[6]; y2 = c[7];
    }
    double sx = x0 - x1 + x2 - x3, sy = y0 - y1 + y2 - y3;
    double dx1 = x1 - x2, dx2 = x3 - x2, dy1 = y1 - y2, dy2 = y3 - y2;
    double den = dx1 * dy2 - dx2 * dy1;
    double g = (sx * dy2 - dx2 * sy) / den, h = (dx1 * sy - sx * dy1) / den;
    double *m = to_frame, *n = to_screen;
    m[0] = x1 - x0 + g * x1; m[1] = x3 - x0 + h * x3; m[2] = x0;
    m[3] = y1 - y0 + g * y1; m[4] = y3 - y0 + h * y3; m[5] = y0;
    m[6] = g; m[7] = h; m[8] = 1;
    n[0] = m[4] * m[8] - m[5] * m[7]; n[1] = m[2] * m[7] - m[1] * m[8]; n[2] = m[1] * m[5] - m[2] * m[4];
    n[3] = m[5] * m[6] - m[3] * m[8]; n[4] = m[0] * m[8] - m[2] * m[6]; n[5] = m[2] * m[3] - m[0] * m[5];
    n[6] = m[3] * m[7] - m[4] * m[6]; n[7] = m[1] * m[6] - m[0] * m[7]; n[8] = m[0] * m[4] - m[1] * m[3];
    map_frame();
}

static void open_display(void)
{
    display = XOpenDisplay(NULL);
    if (!display) return;
    screen_w = DisplayWidth(display, DefaultScreen(display));
    screen_h = DisplayHeight(display, DefaultScreen(display));
    frame_source = malloc(sizeof *frame_source * FRAME_W * FRAME_H);
    map_frame();
}

/* The screen pixel each frame pixel sees, for the current perspective. */
static void map_frame(void)
{
    if (!frame_source) return;
    for (int fy = 0; fy < FRAME_H; fy++)
        for (int fx = 0; fx < FRAME_W; fx++) {
            double u, v;
            map_point(to_screen, fx + 0.5, fy + 0.5, &u, &v);
            frame_source[fy * FRAME_W + fx] = u >= 0 && u < 1 && v >= 0 && v < 1
                ? (int)(v * screen_h) * screen_w + (int)(u * screen_w) : -1;
        }
    have_grab = 0;
}

static unsigned channel(unsigned long pixel, unsigned long mask)
{
    if (!mask) return 0;
    while (!(mask & 1)) { mask >>= 1; pixel >>= 1; }
    return (unsigned)((pixel & mask) * 255 / mask);
}

static void grab(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    if (have_grab && (now.tv_sec - grabbed.tv_sec) * 1000 + (now.tv_nsec - grabbed.tv_nsec) / 1000000 < 100)
        return;
    if (!display || !frame_source) return;
    XImage *image = XGetImage(display, DefaultRootWindow(display), 0, 0, screen_w, screen_h,
                              AllPlanes, ZPixmap);
    if (!image) return;
    for (int i = 0; i < FRAME_W * FRAME_H; i++) {
        int s = frame_source[i];
        if (s < 0) { screen_frame[i] = 0; continue; }
        unsigned long p = XGetPixel(image, s % screen_w, s / screen_w);
        screen_frame[i] = (unsigned char)((299 * channel(p, image->red_mask) + 587 * channel(p, image->green_mask)
                                    + 114 * channel(p, image->blue_mask)) / 1000);
    }
    XDestroyImage(image);
    grabbed = now;
    have_grab = 1;
}

static int word(const unsigned char *r, int at)
{
    return r[at] | r[at + 1] << 8;
}

/* 69 reports of a 64x64 tile, pixel (c,r) = frame(x + step*c, y + step*r). */
static void send_tile(int x, int y, int step)
{
    unsigned char pixels[64 * 64], report[REPORT];
    static unsigned char infrared[FRAME_H * FRAME_W];
    const unsigned char *frame = infrared;
    if (shutter_open) {
        grab();
        frame = screen_frame;
    } else {
        memset(infrared, 0, sizeof infrared);
        for (int i = 0; fingers_down && i < held[4]; i++) {
            int cx = word(held, 7 + 6 * i) / 4, cy = word(held, 9 + 6 * i) / 4;
            for (int fy = cy - 3; fy <= cy + 3; fy++)
                for (int fx = cx - 3; fx <= cx + 3; fx++)
                    if (fx >= 0 && fx < FRAME_W && fy >= 0 && fy < FRAME_H && (fx - cx) * (fx - cx) + (fy - cy) * (fy - cy) <= 9)
                        infrared[fy * FRAME_W + fx] = 255;
        }
    }
    for (int r = 0; r < 64; r++)
        for (int c = 0; c < 64; c++) {
            int fx = x + step * c, fy = y + step * r;
            pixels[r * 64 + c] = fx < FRAME_W && fy < FRAME_H ? frame[fy * FRAME_W + fx] : 0;
        }
    for (int k = 0; k < 69; k++) {
        memset(report, 0, sizeof report);
        report[1] = 0x04;
        report[4] = (unsigned char)k;
        memcpy(report + 5, pixels + 60 * k, k < 68 ? 60 : 16);
        enqueue(report);
    }
}

/* ---- touches ---- */

/* The next whole line of the touch file after *offset, if there is one. */
static int next_line(const char *path, off_t *offset, char *line, size_t size)
{
    struct stat st;
    int fd = open(path, O_RDONLY);
    if (fd < 0) return 0;
    if (!fstat(fd, &st) && st.st_size < *offset) *offset = 0;
    ssize_t n = pread(fd, line, size - 1, *offset);
    close(fd);
    if (n <= 0) return 0;
    line[n] = 0;
    char *end = memchr(line, '\n', n);
    if (!end) {
        if ((size_t)n == size - 1) *offset += n;
        return 0;
    }
    *end = 0;
    *offset += end - line + 1;
    return 1;
}

static void touch_frame(char *line, unsigned char *report)
{
    double xy[20];
    int n = 0, kept = 0;
    char *p = line, *end;
    while (n < 20) {
        xy[n] = strtod(p, &end);
        if (end == p) break;
        n++;
        p = end;
    }
    memset(report, 0, REPORT);
    report[1] = 0x01;
    report[2] = 0x02;
    for (int i = 0; i < n / 2 && screen_w && screen_h; i++) {
        double fx, fy;
        map_point(to_frame, xy[2 * i] / screen_w, xy[2 * i + 1] / screen_h, &fx, &fy);
        if (!(fx >= 0 && fx < FRAME_W && fy >= 0 && fy < FRAME_H)) continue;
        int rx = (int)floor(4 * fx + 0.5), ry = (int)floor(4 * fy + 0.5);
        unsigned char *c = report + 5 + 6 * kept++;
        c[0] = (unsigned char)i;
        c[1] = 7;
        c[2] = rx & 0xFF; c[3] = rx >> 8;
        c[4] = ry & 0xFF; c[5] = ry >> 8;
    }
    report[4] = (unsigned char)kept;
}

static void *stream(void *unused)
{
    char path[4200], line[4096];
    struct stat st;
    struct timespec next;
    off_t offset = 0;
    device_path(path, sizeof path, "touch");
    int fd = open(path, O_RDONLY | O_CREAT, 0644);
    if (fd >= 0) {
        if (!fstat(fd, &st)) offset = st.st_size;
        close(fd);
    }
    clock_gettime(CLOCK_MONOTONIC, &next);
    for (;;) {
        next.tv_nsec += 20000000;
        if (next.tv_nsec >= 1000000000) { next.tv_nsec -= 1000000000; next.tv_sec++; }
        while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &next, NULL) == EINTR)
            ;
        pthread_mutex_lock(&lock);
        if (!image_session) {
            if (next_line(path, &offset, line, sizeof line)) {
                touch_frame(line, held);
                fingers_down = held[4] > 0;
                if (laser_sync) enqueue(held);
            } else if (fingers_down && laser_sync) {
                enqueue(held);
            }
        }
        pthread_mutex_unlock(&lock);
    }
    return unused;
}

static void start(void)
{
    pthread_t thread;
    if (started) return;
    started = 1;
    load_flash();
    set_perspective();
    open_display();
    if (!pthread_create(&thread, NULL, stream, NULL)) pthread_detach(thread);
}

/* ---- output reports ---- */


static int screen_x(int v) { return (int)((long)v * screen_w / 32768); }
static int screen_y(int v) { return (int)((long)v * screen_h / 32768); }

static void log_touch(const unsigned char *r)
{
    char line[900];
    int n = r[4] > 10 ? 10 : r[4], len = snprintf(line, sizeof line, "touch");
    if (!n) snprintf(line + len, sizeof line - len, " none");
    for (int i = 0; i < n; i++) {
        const unsigned char *c = r + 5 + 6 * i;
        char state[16];
        if (c[1] == 7) strcpy(state, "down");
        else if (c[1] == 0) strcpy(state, "up");
        else snprintf(state, sizeof state, "state=%d", c[1]);
        len += snprintf(line + len, sizeof line - len, "%s id=%d %s x=%d y=%d", i ? "," : "", c[0],
                        state, screen_x(word(c, 2)), screen_y(word(c, 4)));
    }
    device_log("%s", line);
}

static void log_points(const char *name, const unsigned char *r)
{
    device_log("%s %s %d,%d %d,%d %d,%d %d,%d", name, r[3] ? "on" : "off", word(r, 4), word(r, 6),
               word(r, 8), word(r, 10), word(r, 12), word(r, 14), word(r, 16), word(r, 18));
}

static void log_digital_gain(const unsigned char *r)
{
    char line[900];
    int len;
    if (r[3] == 0) {
        device_log("digital gain global %d", r[4]);
        return;
    }
    len = snprintf(line, sizeof line, "digital gain regions");
    for (int i = 0; i < 25; i++) len += snprintf(line + len, sizeof line - len, " %d", r[5 + i]);
    len += snprintf(line + len, sizeof line - len, " grid x");
    for (int i = 0; i < 6; i++) len += snprintf(line + len, sizeof line - len, "%s%d", i ? "," : " ", word(r, 30 + 2 * i));
    len += snprintf(line + len, sizeof line - len, " y");
    for (int i = 0; i < 6; i++) len += snprintf(line + len, sizeof line - len, "%s%d", i ? "," : " ", word(r, 42 + 2 * i));
    device_log("%s", line);
}

/* Handles one output report; returns 0 if the module does not know it. */
static int handle_report(const unsigned char *r)
{
    unsigned char reply[REPORT] = {0};
    int address = word(r, 3);
    if (r[0] != 0) return 0;
    switch (r[1]) {
    case 0x01:
        if (r[2] == 0x02) { log_touch(r); return 1; }
        if (r[2] == 0x00) {
            char button[16];
            if (r[6] <= 2) strcpy(button, r[6] == 1 ? "left" : r[6] == 2 ? "right" : "none");
            else snprintf(button, sizeof button, "buttons=%d", r[6]);
            device_log("mouse %s x=%d y=%d", button, screen_x(word(r, 7)), screen_y(word(r, 9)));
            return 1;
        }
        return 0;
    case 0x02:
        if (r[2] == 0x00) {
            reply[1] = 0x02;
            reply[3] = r[3];
            reply[4] = r[4];
            memcpy(reply + 5, flash + 2 * address, 60);
            enqueue(reply);
            device_log("flash read 0x%04X page 0x%02X", address, reply[5]);
            return 1;
        }
        if (r[2] == 0x01) {
            memcpy(flash + 2 * address, r + 5, 60);
            if (flash_used < (size_t)(2 * address + 60)) flash_used = 2 * address + 60;
            save_flash();
            device_log("flash write 0x%04X page 0x%02X", address, r[5]);
            return 1;
        }
        if (r[2] == 0x02) {
            if (r[3] == 1) memset(flash, 0, 2 * 0x1000);
            save_flash();
            device_log("flash erase mode %d", r[3]);
            return 1;
        }
        return 0;
    case 0x03:
        switch (r[2]) {
        case 0x11: device_log("exposure %d", address); return 1;
        case 0x21: device_log("analog gain %d", r[3]); return 1;
        case 0x31:
            if (r[3] > 1) return 0;
            log_digital_gain(r);
            return 1;
        case 0xE1:
            shutter_open = r[3] != 0;
            device_log("ir shutter %s", r[3] ? "open" : "close");
            return 1;
        case 0x41: log_points("mask", r); return 1;
        case 0x42: log_points("pre-mask", r); return 1;
        case 0x51: device_log("rgb calibration %s", r[3] ? "on" : "off"); return 1;
        case 0x61: device_log("image flip mirror=%d flip=%d", r[3], r[4]); return 1;
        }
        return 0;
    case 0x04:
        if (r[2] == 0x00 && r[3] == 0x00) {
            reply[1] = 0x04;
            reply[5] = 2; reply[6] = 5; reply[7] = 0; reply[8] = 1;
            reply[9] = 3; reply[10] = 1; reply[11] = 0x49;
            enqueue(reply);
            device_log("version query");
            return 1;
        }
        if (r[2] == 0x00 && r[3] == 0x02) {
            image_session = 0;
            device_log("stop image");
            return 1;
        }
        if (r[2] == 0x01) {
            switch (r[3]) {
            case 0x01:
                laser_sync = r[4] != 0;
                device_log("laser sync %s", laser_sync ? "on" : "off");
                return 1;
            case 0x10: device_log("threshold %d", r[6]); return 1;
            case 0x11: device_log("smoothing %d", r[6]); return 1;
            case 0x03:
                image_session = r[4] != 0;
                device_log("photo mode %s", image_session ? "on" : "off");
                return 1;
            case 0x02:
                image_session = 1;
                device_log("tile full x=%d y=%d step=%d", word(r, 5), word(r, 7), r[4]);
                send_tile(word(r, 5), word(r, 7), 1);
                return 1;
            }
            return 0;
        }
        if (r[2] == 0x31 && r[3] == 0x02) {
            image_session = 1;
            device_log("tile quarter x=%d y=%d", word(r, 5), word(r, 7));
            send_tile(word(r, 5), word(r, 7), 4);
            return 1;
        }
        return 0;
    }
    return 0;
}

/* ---- the calls of the stand-ins ---- */

int sp3module_plugged(void)
{
    char path[4200];
    device_path(path, sizeof path, "unplugged");
    return access(path, F_OK) != 0;
}

intptr_t sp3module_open(const char *path)
{
    intptr_t value = -1;
    if (!path || strcasecmp(path, sp3module_path) || !sp3module_plugged()) return -1;
    pthread_mutex_lock(&lock);
    start();
    set_perspective();
    for (int i = 0; i < MAX_HANDLES; i++) {
        struct handle *h = &handles[i];
        if (h->value || h->queue) continue;
        h->queue = malloc(sizeof *h->queue * QUEUE_SIZE);
        if (!h->queue) break;
        h->head = h->count = 0;
        h->value = value = next_value;
        next_value += 4;
        break;
    }
    pthread_mutex_unlock(&lock);
    return value;
}

int sp3module_close(intptr_t value)
{
    pthread_mutex_lock(&lock);
    struct handle *h = find(value);
    if (h) {
        h->value = 0;
        if (h->readers) pthread_cond_broadcast(&arrived);
        else release(h);
    }
    pthread_mutex_unlock(&lock);
    return h != NULL;
}

int sp3module_is_open(intptr_t value)
{
    pthread_mutex_lock(&lock);
    int open = find(value) != NULL;
    pthread_mutex_unlock(&lock);
    return open;
}

int sp3module_read(intptr_t value, unsigned char *buffer, unsigned size, int *read)
{
    int ok = 0;
    *read = 0;
    pthread_mutex_lock(&lock);
    struct handle *h = find(value);
    if (h) {
        h->readers++;
        while (h->value == value && h->count == 0) pthread_cond_wait(&arrived, &lock);
        h->readers--;
        if (h->value == value) {
            unsigned n = size < REPORT ? size : REPORT;
            memcpy(buffer, h->queue[h->head], n);
            h->head = (h->head + 1) % QUEUE_SIZE;
            h->count--;
            *read = (int)n;
            ok = 1;
        } else if (!h->readers && !h->value) {
            release(h);
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int sp3module_write(intptr_t value, const unsigned char *buffer, unsigned size)
{
    unsigned char report[REPORT] = {0};
    memcpy(report, buffer, size < REPORT ? size : REPORT);
    pthread_mutex_lock(&lock);
    int open = find(value) != NULL;
    if (open && !handle_report(report))
        device_log("unknown %02X %02X %02X %02X %02X %02X %02X %02X", report[0], report[1],
                   report[2], report[3], report[4], report[5], report[6], report[7]);
    pthread_mutex_unlock(&lock);
    return open;
}

int sp3module_flush(intptr_t value)
{
    pthread_mutex_lock(&lock);
    struct handle *h = find(value);
    if (h) h->head = h->count = 0;
    pthread_mutex_unlock(&lock);
    return h != NULL;
}

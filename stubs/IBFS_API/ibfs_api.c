/*
 * Stand-in for the broker's native order API (IBFS_API.dll), built by gcc as libIBFS_API.so next to
 * the program, where Mono's DllImport("IBFS_API.dll") finds it. It is no broker: there is no sign-in,
 * order or account server behind it. It keeps its state per handle in memory, reads its accounts,
 * commodity lists and account-query replies from the plain text files beside this source (the folder
 * named by the environment variable IBFS_API_DATA, else the working directory), and calls the
 * callbacks on the calling thread before it returns. Only the functions that IBFS_APILinker calls
 * are exported, with its signatures: bool as a 4-byte int, long as 64 bits, strings as UTF-8.
 */
#include <ctype.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <sys/time.h>
#include <time.h>

#define STUB_VERSION "IBFS_API stand-in 1.0"
#define MAX_HANDLES 256
#define TEXT 256

typedef void (*CbConnect)(int, int, const char *);
typedef void (*CbGetAccount)(int, int, const char *, const char *, const char *);
typedef void (*CbLogon)(int, int, const char *, const char *, const char *);
typedef void (*CbAccountQuery)(int, int, int, const char *, const char *);
typedef void (*CbDisconnected)(int);
typedef void (*CbRecoverFinished)(int, int, int, const char *);
typedef void (*CbOrder2)(int, const char *);
typedef void (*CbData)(int, const char *, const char *);
typedef void (*CbFutureCommodity)(int, const char *, const char *, const char *, const char *, const char *,
                                  const char *, const char *);
typedef void (*CbOverSeaCommodity)(int, const char *, const char *, const char *, const char *, const char *,
                                   const char *, const char *, const char *, const char *, const char *,
                                   const char *);

typedef struct {
    char kind[TEXT], no[TEXT], risk[TEXT], name[TEXT];
} Account;

typedef struct {
    char order_id[8], exchange[TEXT], market[TEXT], account[TEXT], udd[TEXT], symbol[TEXT], maturity[TEXT];
    char side[TEXT], order_type[TEXT], time_in_force[TEXT], session[TEXT], position_effect[TEXT], bill_date[TEXT];
    double price, stop_price;
    int qty, leaves;
} Order;

typedef struct {
    int hhmmss;
    char *payload;
} Report;

typedef struct {
    int used, connected, logged_on, site;
    char id[TEXT], logon_kind[TEXT], logon_accounts[1024];
    CbConnect on_connect;
    CbGetAccount on_get_account;
    CbLogon on_logon;
    CbAccountQuery on_account_query;
    CbDisconnected on_disconnected;
    CbRecoverFinished on_recover_finished;
    CbOrder2 on_order2;
    Account *accounts;
    int account_count;
    Order *orders;
    int order_count;
    Report *reports;
    int report_count, report_sequence;
    int64_t next_nid;
} Session;

static Session sessions[MAX_HANDLES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char log_path[1024];

static const char *str(const char *s) { return s ? s : ""; }

/* One line per call in the file given to SetLogFile: the time, the call's name and its arguments. */
static void trace(const char *format, ...)
{
    if (!log_path[0]) return;
    FILE *f = fopen(log_path, "a");
    if (!f) return;
    struct timeval tv;
    gettimeofday(&tv, NULL);
    struct tm t;
    localtime_r(&tv.tv_sec, &t);
    fprintf(f, "%02d:%02d:%02d.%03d ", t.tm_hour, t.tm_min, t.tm_sec, (int)(tv.tv_usec / 1000));
    va_list args;
    va_start(args, format);
    vfprintf(f, format, args);
    va_end(args);
    fputc('\n', f);
    fclose(f);
}

static Session *session(int handle)
{
    return handle > 0 && handle <= MAX_HANDLES && sessions[handle - 1].used ? &sessions[handle - 1] : NULL;
}

static FILE *open_data(const char *name)
{
    const char *dir = getenv("IBFS_API_DATA");
    char path[1024];
    snprintf(path, sizeof path, "%s/%s", dir && *dir ? dir : ".", name);
    return fopen(path, "r");
}

/* Splits a comma-separated line in place; returns the number of fields. */
static int split(char *line, char **fields, int max)
{
    int n = 0;
    line[strcspn(line, "\r\n")] = 0;
    if (!*line || *line == '#') return 0;
    fields[n++] = line;
    for (char *p = line; *p && n < max; p++)
        if (*p == ',') { *p = 0; fields[n++] = p + 1; }
    return n;
}

static void copy(char *to, const char *from) { snprintf(to, TEXT, "%s", str(from)); }

static int is_logged_on_account(Session *s, const char *account)
{
    char list[1024];
    snprintf(list, sizeof list, "%s", s->logon_accounts);
    for (char *p = strtok(list, ","); p; p = strtok(NULL, ","))
        if (strcmp(p, account) == 0) return 1;
    return 0;
}

static Order *find_order(Session *s, const char *order_id)
{
    for (int i = 0; i < s->order_count; i++)
        if (strcmp(s->orders[i].order_id, str(order_id)) == 0) return &s->orders[i];
    return NULL;
}

/* Keeps and sends one order report, the key=value payload that PraseOrderResponse reads. */
static void report(int handle, Session *s, int64_t nid, const char *kind, const char *status, const Order *o,
                   double price, int qty)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    struct tm t;
    localtime_r(&tv.tv_sec, &t);
    char payload[4096];
    snprintf(payload, sizeof payload,
             "NID=%lld|ResponseKind=%s|OrderStatus=%s|OrderID=%s|ReportSequence=%d|ExchangeName=%s|Market=%s|"
             "Account=%s|UDD=%s|Symbol=%s|MaturityMonthYear=%s|Side=%s|Price=%.15g|OrderQty=%d|LeavesQty=%d|"
             "OrderType=%s|TimeInForce=%s|TradingSession=%s|PositionEffect=%s|StopPrice=%.15g|BillDate=%s|"
             "Time=%02d:%02d:%02d.%03d|MessageTime=%04d/%02d/%02d %02d:%02d:%02d|ErrCode=0|ErrMsg=",
             (long long)nid, kind, status, o->order_id, ++s->report_sequence, o->exchange, o->market, o->account,
             o->udd, o->symbol, o->maturity, o->side, price, qty, o->leaves, o->order_type, o->time_in_force,
             o->session, o->position_effect, o->stop_price, o->bill_date, t.tm_hour, t.tm_min, t.tm_sec,
             (int)(tv.tv_usec / 1000), t.tm_year + 1900, t.tm_mon + 1, t.tm_mday, t.tm_hour, t.tm_min, t.tm_sec);
    s->reports = realloc(s->reports, sizeof(Report) * (s->report_count + 1));
    s->reports[s->report_count].hhmmss = t.tm_hour * 10000 + t.tm_min * 100 + t.tm_sec;
    s->reports[s->report_count++].payload = strdup(payload);
    if (s->on_order2) s->on_order2(handle, payload);
}

int SetLogFile(const char *path)
{
    snprintf(log_path, sizeof log_path, "%s", str(path));
    for (char *p = log_path; *p; p++)
        if (*p == '\\') *p = '/';
    trace("SetLogFile(%s)", log_path);
    return 1;
}

int CreateOrderAPI(const char *name)
{
    pthread_mutex_lock(&lock);
    int handle = 0;
    for (int i = 0; i < MAX_HANDLES && !handle; i++)
        if (!sessions[i].used) {
            memset(&sessions[i], 0, sizeof(Session));
            sessions[i].used = 1;
            sessions[i].next_nid = 1;
            handle = i + 1;
        }
    pthread_mutex_unlock(&lock);
    trace("CreateOrderAPI(%s) = %d", str(name), handle);
    return handle;
}

void SetCallbackFuncs(int handle, CbConnect connect, CbGetAccount get_account, CbLogon logon, void *order,
                      CbAccountQuery account_query, CbDisconnected disconnected, CbRecoverFinished recover_finished)
{
    trace("SetCallbackFuncs(%d)", handle);
    Session *s = session(handle);
    if (!s) return;
    (void)order;
    s->on_connect = connect;
    s->on_get_account = get_account;
    s->on_logon = logon;
    s->on_account_query = account_query;
    s->on_disconnected = disconnected;
    s->on_recover_finished = recover_finished;
}

void SetCallbackFuncs2(int handle, CbOrder2 order2)
{
    trace("SetCallbackFuncs2(%d)", handle);
    Session *s = session(handle);
    if (s) s->on_order2 = order2;
}

int Connect(int handle, const char *id, const char *password, const char *cert, const char *cert_password, int site)
{
    trace("Connect(%d, %s, ***, %s, ***, %d)", handle, str(id), str(cert), site);
    (void)cert_password;
    Session *s = session(handle);
    if (!s) return 0;
    if (!*str(id) || !*str(password)) {
        if (s->on_connect) s->on_connect(handle, 0, "登入ID或密碼為空");
        return 0;
    }
    pthread_mutex_lock(&lock);
    s->connected = 1;
    s->logged_on = 0;
    s->site = site;
    copy(s->id, id);
    s->account_count = 0;
    FILE *f = open_data("accounts.txt");
    char line[1024], *fields[4];
    while (f && fgets(line, sizeof line, f))
        if (split(line, fields, 4) == 4) {
            s->accounts = realloc(s->accounts, sizeof(Account) * (s->account_count + 1));
            Account *a = &s->accounts[s->account_count++];
            copy(a->kind, fields[0]);
            copy(a->no, fields[1]);
            copy(a->risk, fields[2]);
            copy(a->name, fields[3]);
        }
    if (f) fclose(f);
    pthread_mutex_unlock(&lock);

    if (s->on_connect) s->on_connect(handle, 1, "連線成功");
    for (int i = 0; i < s->account_count && s->on_get_account; i++) {
        char message[1024];
        snprintf(message, sizeof message, "RiskType:%s,CustomerName:%s", s->accounts[i].risk, s->accounts[i].name);
        s->on_get_account(handle, i, s->accounts[i].kind, s->accounts[i].no, message);
    }
    if (s->on_get_account) s->on_get_account(handle, -1, "", "", "帳號查詢完成");
    return 1;
}

int Logon(int handle, const char *kind, const char *accounts)
{
    trace("Logon(%d, %s, %s)", handle, str(kind), str(accounts));
    Session *s = session(handle);
    if (!s || !s->connected) return 0;
    char list[1024], message[1024] = "登入成功";
    snprintf(list, sizeof list, "%s", str(accounts));
    int ok = *list != 0;
    for (char *p = strtok(list, ","); p && ok; p = strtok(NULL, ",")) {
        int found = 0;
        for (int i = 0; i < s->account_count; i++)
            if (strcmp(s->accounts[i].no, p) == 0 && strcmp(s->accounts[i].kind, str(kind)) == 0) found = 1;
        if (!found) {
            snprintf(message, sizeof message, "帳號%s不屬於此連線或類別%s", p, str(kind));
            ok = 0;
        }
    }
    if (ok) {
        s->logged_on = 1;
        copy(s->logon_kind, kind);
        snprintf(s->logon_accounts, sizeof s->logon_accounts, "%s", str(accounts));
    }
    if (s->on_logon) s->on_logon(handle, ok, str(kind), str(accounts), message);
    return ok;
}

int OperationCommand(int handle, const char *command, CbData callback)
{
    trace("OperationCommand(%d, %s)", handle, str(command));
    Session *s = session(handle);
    if (!s || strncmp(str(command), "GetInfo=", 8) != 0) return 0;
    const char *key = command + 8;
    char value[1024] = "";
    time_t now = time(NULL);
    struct tm t;
    localtime_r(&now, &t);
    if (!strcmp(key, "Version") || !strcmp(key, "SpeedyVersion")) snprintf(value, sizeof value, STUB_VERSION);
    else if (!strcmp(key, "LogonAccountKind")) snprintf(value, sizeof value, "%s", s->logon_kind);
    else if (!strcmp(key, "LogonAccountList")) snprintf(value, sizeof value, "%s", s->logon_accounts);
    else if (!strcmp(key, "LogonCID")) snprintf(value, sizeof value, "%s", s->id);
    else if (!strcmp(key, "SpeedyTradingDate")) strftime(value, sizeof value, "%Y%m%d", &t);
    else if (!strcmp(key, "InputLinkMode")) snprintf(value, sizeof value, "%d", s->site);
    else if (!strcmp(key, "SpeedyLinkMode")) snprintf(value, sizeof value, "%d", s->connected);
    else if (!strcmp(key, "SpeedyHost")) snprintf(value, sizeof value, "localhost");
    else if (!strcmp(key, "SpeedyPort")) snprintf(value, sizeof value, "0");
    else return 0;
    if (callback) callback(handle, key, value);
    return 1;
}

int IsAlive(int handle)
{
    trace("IsAlive(%d)", handle);
    Session *s = session(handle);
    return s && s->connected;
}

void Disconnect(int handle)
{
    trace("Disconnect(%d)", handle);
    Session *s = session(handle);
    if (!s || !s->connected) return;
    s->connected = 0;
    s->logged_on = 0;
    if (s->on_disconnected) s->on_disconnected(handle);
}

int64_t NewOrder2(int handle, const char *exchange, const char *market, const char *account, const char *udd,
                  const char *symbol, const char *maturity, const char *side, double price, int qty,
                  const char *order_type, const char *time_in_force, const char *trading_session,
                  const char *position_effect, double stop_price, const char *bill_date)
{
    trace("NewOrder2(%d, %s, %s, %s, %s, %s, %s, %s, %.15g, %d, %s, %s, %s, %s, %.15g, %s)", handle, str(exchange),
          str(market), str(account), str(udd), str(symbol), str(maturity), str(side), price, qty, str(order_type),
          str(time_in_force), str(trading_session), str(position_effect), stop_price, str(bill_date));
    Session *s = session(handle);
    if (!s || !s->logged_on || !is_logged_on_account(s, str(account)) || !*str(symbol) || qty < 1 ||
        (strcmp(str(side), "B") != 0 && strcmp(str(side), "S") != 0))
        return 0;
    pthread_mutex_lock(&lock);
    s->orders = realloc(s->orders, sizeof(Order) * (s->order_count + 1));
    Order *o = &s->orders[s->order_count++];
    memset(o, 0, sizeof *o);
    snprintf(o->order_id, sizeof o->order_id, "%05d", s->order_count);
    copy(o->exchange, exchange);
    copy(o->market, market);
    copy(o->account, account);
    copy(o->udd, udd);
    copy(o->symbol, symbol);
    copy(o->maturity, maturity);
    copy(o->side, side);
    copy(o->order_type, order_type);
    copy(o->time_in_force, time_in_force);
    copy(o->session, trading_session);
    copy(o->position_effect, position_effect);
    copy(o->bill_date, bill_date);
    o->price = price;
    o->stop_price = stop_price;
    o->qty = o->leaves = qty;
    int64_t nid = s->next_nid++;
    Order copy_of_order = *o;
    pthread_mutex_unlock(&lock);
    report(handle, s, nid, "NewOrder", "New", &copy_of_order, price, qty);
    return nid;
}

int64_t CancelOrder2(int handle, const char *udd, const char *order_id)
{
    trace("CancelOrder2(%d, %s, %s)", handle, str(udd), str(order_id));
    Session *s = session(handle);
    Order *o = s ? find_order(s, order_id) : NULL;
    if (!o || o->leaves == 0) return 0;
    o->leaves = 0;
    int64_t nid = s->next_nid++;
    report(handle, s, nid, "CancelOrder", "Canceled", o, o->price, o->qty);
    return nid;
}

int64_t ReduceQtyOrder2(int handle, const char *udd, int qty, const char *order_id, const char *order_type,
                        const char *time_in_force)
{
    trace("ReduceQtyOrder2(%d, %s, %d, %s, %s, %s)", handle, str(udd), qty, str(order_id), str(order_type),
          str(time_in_force));
    Session *s = session(handle);
    Order *o = s ? find_order(s, order_id) : NULL;
    if (!o || o->leaves == 0 || qty < 1) return 0;
    int64_t nid;
    if (strcmp(o->market, "OFUT") == 0) {
        /* Overseas: the quantity given is the order's new size, and the report shows it. */
        o->leaves = qty;
        nid = s->next_nid++;
        report(handle, s, nid, "ReduceQtyOrder", "Replaced", o, o->price, qty);
    } else {
        /* Domestic: the order drops by the quantity given; the report shows that quantity, price 0. */
        if (qty > o->leaves) return 0;
        o->leaves -= qty;
        nid = s->next_nid++;
        report(handle, s, nid, "ReduceQtyOrder", "Replaced", o, 0, qty);
    }
    return nid;
}

int64_t ChangePriceOrder2(int handle, const char *udd, double price, const char *order_id, const char *order_type,
                          const char *time_in_force, double stop_price)
{
    trace("ChangePriceOrder2(%d, %s, %.15g, %s, %s, %s, %.15g)", handle, str(udd), price, str(order_id),
          str(order_type), str(time_in_force), stop_price);
    Session *s = session(handle);
    Order *o = s ? find_order(s, order_id) : NULL;
    if (!o || o->leaves == 0) return 0;
    o->price = price;
    o->stop_price = stop_price;
    int64_t nid = s->next_nid++;
    report(handle, s, nid, "ChangePriceOrder", "Replaced", o, price, o->leaves);
    return nid;
}

int Recover(int handle, const char *begin_time, int type, int market, int trading_session)
{
    trace("Recover(%d, %s, %d, %d, %d)", handle, str(begin_time), type, market, trading_session);
    Session *s = session(handle);
    if (!s) return 0;
    int from = atoi(str(begin_time)), count = 0;
    for (int i = 0; i < s->report_count; i++)
        if (s->reports[i].hhmmss >= from) {
            if (s->on_order2) s->on_order2(handle, s->reports[i].payload);
            count++;
        }
    if (s->on_recover_finished) s->on_recover_finished(handle, 1, count, "回補完成");
    return 1;
}

int GetFutureCommodityList(int handle, CbFutureCommodity callback, int reload)
{
    trace("GetFutureCommodityList(%d, %d)", handle, reload);
    if (!session(handle)) return 0;
    FILE *f = open_data("future_commodities.txt");
    char line[1024], *c[6];
    int index = 0;
    while (f && fgets(line, sizeof line, f))
        if (split(line, c, 6) == 6 && callback) callback(index++, c[0], c[1], c[2], c[3], c[4], c[5], "");
    if (f) fclose(f);
    char message[64];
    snprintf(message, sizeof message, "國內期貨商品檔共%d筆", index);
    if (callback) callback(-1, "", "", "", "", "", "", message);
    return 1;
}

int GetOverSeaFutureCommodityList(int handle, const char *exchange, CbOverSeaCommodity callback, int reload)
{
    trace("GetOverSeaFutureCommodityList(%d, %s, %d)", handle, str(exchange), reload);
    if (!session(handle)) return 0;
    FILE *f = open_data("oversea_commodities.txt");
    char line[1024], *c[10];
    int index = 0;
    while (f && fgets(line, sizeof line, f))
        if (split(line, c, 10) == 10 && (!*str(exchange) || strcmp(c[0], exchange) == 0) && callback)
            callback(index++, c[0], c[1], c[2], c[3], c[4], c[5], c[6], c[7], c[8], c[9], "");
    if (f) fclose(f);
    char message[64];
    snprintf(message, sizeof message, "國外期貨商品檔共%d筆", index);
    if (callback) callback(-1, "", "", "", "", "", "", "", "", "", "", message);
    return 1;
}

int AccountQuery(int handle, int kind, const char *account, const char *value1, const char *value2,
                 const char *value3)
{
    trace("AccountQuery(%d, %d, %s, %s, %s, %s)", handle, kind, str(account), str(value1), str(value2), str(value3));
    Session *s = session(handle);
    if (!s) return 0;
    char message[256];
    if (!s->logged_on) snprintf(message, sizeof message, "尚未登入");
    else if (!is_logged_on_account(s, str(account))) snprintf(message, sizeof message, "帳號%s未登入", str(account));
    else if (kind < 1 || kind > 5) snprintf(message, sizeof message, "查詢類別%d不存在", kind);
    else message[0] = 0;
    if (message[0]) {
        if (s->on_account_query) s->on_account_query(handle, kind, 0, message, str(account));
        return 0;
    }
    /* The reply of that kind, wrapped as {"response_data": "<the reply as a JSON string>"}. */
    char name[32];
    snprintf(name, sizeof name, "query_%d.json", kind);
    FILE *f = open_data(name);
    size_t size = 64, used = 0;
    char *envelope = malloc(size);
    used += sprintf(envelope, "{\"response_data\": \"");
    char line[1024];
    while (f && fgets(line, sizeof line, f)) {
        if (line[0] == '#') continue;
        for (const unsigned char *p = (const unsigned char *)line; *p; p++) {
            if (used + 8 > size) envelope = realloc(envelope, size *= 2);
            if (*p == '"' || *p == '\\') { envelope[used++] = '\\'; envelope[used++] = (char)*p; }
            else if (*p < 0x20) used += sprintf(envelope + used, "\\u%04x", *p);
            else envelope[used++] = (char)*p;
        }
    }
    if (f) fclose(f);
    envelope = realloc(envelope, used + 4);
    strcpy(envelope + used, "\"}");
    if (s->on_account_query) s->on_account_query(handle, kind, 1, envelope, str(account));
    free(envelope);
    return 1;
}
